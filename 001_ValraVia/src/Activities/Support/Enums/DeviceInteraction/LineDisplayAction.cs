namespace ValraVia.Activities.Support.Enums.DeviceInteraction
{
    /// <summary>
    /// Starts at one, so a default zero matches no action.
    /// </summary>
    public enum LineDisplayAction
    {
        /// <summary>
        /// Add a new item.
        /// </summary>
        AddItem =1,
        /// <summary>
        /// Delete an existing item.
        /// </summary>
        DeleteItem =2,
        /// <summary>
        /// Change an existing item.
        /// </summary>
        ChangeItem =3
    }
}
