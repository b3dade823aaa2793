using System;
using System.IO;
using System.IO.Compression;
using Spectrum.Views;

public sealed class ZipArchiveHelper
{
    public ZipArchiveHelper()
    {
    }
    #region static variables
    private static string logCategory = StringTable.aca(1626853194);
    #endregion
    #region static methods

    /// <summary>
    /// Check the signature of the file.
    /// </summary>
    /// <param name="path"> File path </param>
    public static bool IsValidFile(string path)
    {
        try
        {
            // Check if the file exists.
            if (!File.Exists(path))
                return false;

            // Open the file.
            using (var fsInput = new FileStream(path, FileMode.Open))
            {
                // Open the file.
                using (var reader = new BinaryReader(fsInput))
                {
                    // Check the file type.
                    var signature = reader.ReadInt32();
                    if (signature != BuildStamps.PrimaryStamp)
                        return true;

                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    // Compressed file.
    public static bool CreateZip(string sourcePath, string zipPath)
    {
        try
        {
            // Determine the temporary folder for the ZIP content
            var info = string.Empty;
            var cache = WinFiApp.ResetLogFolder(false);
            info = Path.Combine(cache, DateTime.Now.Ticks.ToString());

            // delete old file
            if (File.Exists(info))
                File.Delete(info);

            // delete old temporary folder
            if (Directory.Exists(info))
                Directory.Delete(info, true);

            // Create temporary folder
            Directory.CreateDirectory(info);

            File.Copy(sourcePath, Path.Combine(info, StringTable.aca(1626853282)));

            if (File.Exists(zipPath))
                File.Delete(zipPath);
            ZipFile.CreateFromDirectory(info, zipPath);
            Directory.Delete(info, true);

            return File.Exists(zipPath);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    // Decompress file.
    public static bool ExtractZip(string zipPath, string targetPath)
    {
        try
        {
            // Remove temporary decompression site
            var info = WinFiApp.ResetLogFolder(false);
            if (File.Exists(info))
                File.Delete(info);

            // Remove temporary decompression file
            var flag = StringTable.aca(1626853282);
            var edge = Path.Combine(info, flag);
            if (File.Exists(edge))
                File.Delete(edge);

            // Written extractor
            ZipFile.ExtractToDirectory(zipPath, info);

            // Copy temporary decompression file to target
            File.Copy(Path.Combine(info, flag), targetPath, true);

            return File.Exists(targetPath);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    #endregion static methods
}
