using Microsoft.Extensions.Configuration;

namespace EVMETEC.Common.FileHandler
{
    public static class FileHandlerFactory
    {
        /// <summary>
        /// Creates an instance of an <see cref="IFileHandler"/> based on the configured file handler
        /// support - defaults to <see cref="LocalFileHandler"/>.
        /// </summary>
        public static IFileHandler CreateFileHandler()
        {
            return ConfigurationFactory.Create<IFileHandler, LocalFileHandler>();
        }
    }
}
