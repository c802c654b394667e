namespace AnimationOrTween
{
	/// <summary>
	/// What to do if the tween is disabled?
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	/// <summary>
	/// What to do after the tween is done?
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// DisableAfterReverse and DisableAfterForward share the values -1 and 1 with
		/// Direction.Reverse and Direction.Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Direction to animate the tween in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Toggle is 0 and sits between the two signed directions.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What event will trigger the tween
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The True and False variants split a trigger by the state it reports.
		/// </summary>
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
}
