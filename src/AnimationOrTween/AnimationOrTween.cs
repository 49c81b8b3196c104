/*
 * These enums configure tween or animation playback: which way to play, whether to enable the
 * target first, when to disable it afterwards, and which input event starts it. Direction and
 * DisableCondition share signed values, with -1 for reverse, 0 for neutral and 1 for forward.
 */
namespace AnimationOrTween
{
    /// <summary>
    /// 播放方向
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// 播放结束后的禁用条件
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// 播放前的启用条件
    /// </summary>
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }

    /// <summary>
    /// 触发方式
    /// </summary>
    public enum Trigger
    {
        OnClick = 0,
        OnHover = 1,
        OnPress = 2,
        OnHoverTrue = 3,
        OnHoverFalse = 4,
        OnPressTrue = 5,
        OnPressFalse = 6,
        OnActivate = 7,
        OnActivateTrue = 8,
        OnActivateFalse = 9,
        OnDoubleClick = 10,
        OnSelect = 11,
        OnSelectTrue = 12,
        OnSelectFalse = 13,
    }
}
