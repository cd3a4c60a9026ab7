namespace Jalnovik.EDS.ExcelAddIn.ErrorMange
{
    /// <summary>
    /// What is wrong with an entity, as it is shown to the user.
    /// </summary>
    public class ErrorMessage
    {
        public ErrorMessage(string displayMessage)
        {
            DisplayMessage = displayMessage;
        }

        public string DisplayMessage { get; private set; }
    }
}
