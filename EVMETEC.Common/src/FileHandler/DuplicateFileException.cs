namespace EVMETEC.Common.FileHandler
{
    public class DuplicateFileException : FileHandlerException
    {
        public DuplicateFileException(string message) : base(message) { }
    }
}
