/*
 * Distinguishes files from folders, and gives Unknown the value -1.
 */
namespace EVMETEC.Common.FileHandler;

public enum FileResourceKind { File, Folder, Unknown = -1 }
