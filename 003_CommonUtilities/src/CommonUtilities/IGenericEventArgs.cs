namespace CommonUtilities
{
    /// <summary>
    /// Marks the EventArgs that carry a typed payload.
    /// </summary>
    public interface IGenericEventArgs
    {
    }
}
