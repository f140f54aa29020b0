namespace ElvaRio.Core.Views
{
    /// <summary>
    /// A look that can be applied; views add their own SetStyle forms.
    /// </summary>
    public interface IStyle
    {
        void SetStyle();
    }
}
