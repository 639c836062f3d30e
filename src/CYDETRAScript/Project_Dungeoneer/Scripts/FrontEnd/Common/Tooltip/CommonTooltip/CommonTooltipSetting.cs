/*
 * Settings panel. Begin loads the music and sound volumes into the sliders and shows the extra
 * buttons only when showButtons was set before opening. Every slider and button handler passes its
 * change straight to GameData.
 */
using UnityEngine;

// 设置面板：音乐/音效音量、语言、操作方式；游戏中（showButtons）还可回到主界面或退出
public class CommonTooltipSetting : CommonTooltipPanelBase
{
    [HideInInspector]
    public bool showButtons;

    public UISlider musicSlider;
    public UISlider soundSlider;
    public GameObject buttons;

    protected override void Begin()
    {
        base.Begin();
        musicSlider.value = GameData.GetMusicVolume(true);
        soundSlider.value = GameData.GetSoundEffectVolume(true);
        buttons.SetActive(showButtons);
    }

    public void OnMusicChange()
    {
        // Runs on each slider change and writes the value through at once; the panel has no apply
        // or cancel step.
        GameData.SetMusicVolume(musicSlider.value);
    }

    public void OnSoundChange()
    {
        GameData.SetSoundEffectVolume(soundSlider.value);
    }

    public void OnLanguageClick(LanguageType type)
    {
        GameData.ChangeLanguage(type);
    }

    public void OnControlTypeClick(UIControlType type)
    {
        GameData.ChangeUIControlType(type);
    }

    // 保存进度并回到主界面
    public void OnMainMenuClick()
    {
        UnShow();
        Hero.ForceQuit(true, true);
    }

    public void OnCloseClick()
    {
        UnShow();
    }
}
