// 教学关场景根：与 DiabloScene 一样提供 battleLayerN（继承自 SceneBase）
public class TutorialScene : SceneBase<TutorialScene>
{
    protected override void Awake()
    {
        base.Awake();
        Singleton2Mono<TutorialScene>.SetIntance(this);
    }
}
