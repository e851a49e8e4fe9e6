using System.IO;

/// <summary>File-system constants used to build save paths.</summary>
public static class FileSystemHelper
{
	public static readonly string DirectorySeparator = Path.DirectorySeparatorChar.ToString();
}
