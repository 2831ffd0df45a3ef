/*
 * Declares file storage operations: getting the details of one file or listing many, uploading
 * from a stream, downloading as a stream, and deleting. Every operation has an overload that takes
 * an explicit filePath alongside the file name.
 */
using System.Collections.Generic;
using System.IO;

namespace EVMETEC.Common.FileHandler;
public interface IFileHandler
{
    FileDetails GetFileInfo(string fileName);
    FileDetails GetFileInfo(string fileName, string filePath);
    List<FileDetails> GetFilesInfo();
    List<FileDetails> GetFilesInfo(string filePath);
    FileDetails UploadFile(string fileName, bool replaceExisting, Stream fileContent);
    FileDetails UploadFile(string fileName, string filePath, bool replaceExisting, Stream fileContent);
    System.IO.Stream DownloadFile(string fileName);
    System.IO.Stream DownloadFile(string fileName, string filePath);
    bool DeleteFile(string fileName);
    bool DeleteFile(string fileName, string filePath);
}
