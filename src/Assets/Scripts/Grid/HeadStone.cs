/*
 * Board decoration that picks one of six random headstone sprites on start and ignores clicks.
 */
using System;
using UnityEngine;

public class HeadStone : GridBase
{
    public UISprite sprite;

    protected override void Start()
    {
        sprite.spriteName = "headstone_0" + UnityEngine.Random.Range(1, 7);
    }

    public override void OnLeftClick()
    {
    }

    public override void OnRightClick()
    {
    }
}
