// 教学关场景根：与 DiabloScene 一样提供 battleLayerN（继承自 SceneBase）；进入时标记教学关，生成格子并显示第一步提示
public class TutorialScene : SceneBase<TutorialScene>
{
    protected override void Awake()
    {
        base.Awake();
        Singleton2Mono<TutorialScene>.SetIntance(this);
        GameData.curSceneType = SceneType.eTutorial;
    }

    protected override void Start()
    {
        base.Start();
        HelpBehavior.InitSideBar();
        InitGrids();
        TutorialTip.GetInstance().Init();
    }
}
