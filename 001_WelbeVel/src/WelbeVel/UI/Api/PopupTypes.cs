namespace WelbeVel.UI.Api
{
    /// <summary>
    /// Custom is the plain button that holds only its callback.
    /// </summary>
    public enum PopupButtonType
    {
        Custom,
        Yes,
        No,
        Close,
        Oke
    }

    /// <summary>
    /// What the player's answer means; a plain button answers None.
    /// </summary>
    public enum PopupResultType
    {
        None,
        Accepted,
        Declined,
        Closed
    }

    public enum PopupImageType
    {
        Background,
        Icon
    }

    public enum PopupLabelType
    {
        Title,
        Description
    }
}
