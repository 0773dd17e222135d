/*
 * Declares only enums: ease curve names and options for triggers, play direction, and what happens
 * to an object when it is enabled or disabled.
 */
using UnityEngine;

public enum SA_EaseType{
	easeInQuad,easeOutQuad,easeInOutQuad,easeInCubic,easeOutCubic,easeInOutCubic,easeInQuart,easeOutQuart,easeInOutQuart,easeInQuint,easeOutQuint,easeInOutQuint,easeInSine,easeOutSine,easeInOutSine,easeInExpo,easeOutExpo,easeInOutExpo,easeInCirc,easeOutCirc,easeInOutCirc,linear,spring,easeInBounce,easeOutBounce,easeInOutBounce,easeInBack,easeOutBack,easeInOutBack,easeInElastic,easeOutElastic,easeInOutElastic,punch
	};




namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	
	public enum Direction
	{
		/// <summary>
		/// Reverse is set to -1, so Toggle and Forward follow as 0 and 1.
		/// </summary>
		Reverse = -1,
		Toggle,
		Forward,
	}
	
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}
	
	public enum DisableCondition
	{
		/// <summary>
		/// As with Direction, the -1 start gives DoNotDisable 0 and DisableAfterForward 1.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward,
	}
}
