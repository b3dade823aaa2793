/*
 * Wraps gzip compression and decompression of single files, using a fresh folder under the log
 * folder as a scratch area. Each method logs its exception and returns false or an empty string
 * instead of throwing.
 */
using System;

public sealed class FileArchiver{
	public FileArchiver(){
	}

	private static string moduleName=StringTable.aca(1626851808);
	public static bool IsGzipPath(string path){
		try{
			// Case-insensitive suffix check. A null path is logged and gives false.
			return path.ToLower().EndsWith(StringTable.aca(1626851803));
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(FileArchiver.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return false;
	}

	public static bool GzipDirectory(string sourcePath,string targetPath){
		try{
			string tempDirectory=FileArchiver.CreateTempDirectory();
			// The source is copied under a fixed name. Every file in the scratch folder is then
			// written into one gzip stream back to back, with no names or boundaries kept.
			System.IO.File.Copy(sourcePath,System.IO.Path.Combine(tempDirectory,StringTable.aca(1626851797)));
			using(System.IO.FileStream targetStream=new System.IO.FileStream(targetPath,System.IO.FileMode.Create)){
				// The gzip stream is disposed before the file stream, so the compressed tail is
				// written into the file before it closes.
				using(System.IO.Compression.GZipStream gzipStream=new System.IO.Compression.GZipStream(targetStream,System.IO.Compression.CompressionMode.Compress)){
					foreach(string file in System.IO.Directory.GetFiles(tempDirectory)){
						using(System.IO.FileStream fileStream=new System.IO.FileStream(file,System.IO.FileMode.Open)){
							fileStream.CopyTo(gzipStream);
						}
					}
				}
			}

			System.IO.Directory.Delete(tempDirectory,true);
			return System.IO.File.Exists(targetPath);
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(FileArchiver.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return false;
	}

	public static bool GunzipFile(string sourcePath,string targetPath){
		try{
			using(System.IO.FileStream sourceStream=System.IO.File.Open(sourcePath,System.IO.FileMode.Open)){
				// File.Create replaces an existing target.
				using(System.IO.FileStream targetStream=System.IO.File.Create(targetPath)){
					using(System.IO.Compression.GZipStream gzipStream=new System.IO.Compression.GZipStream(sourceStream,System.IO.Compression.CompressionMode.Decompress)){
						gzipStream.CopyTo(targetStream);
					}
				}
			}

			return System.IO.File.Exists(targetPath);
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(FileArchiver.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return false;
	}

	public static string CreateTempDirectory(){
		try{
			string path=string.Empty;
			string logFolder=Spectrum.Views.WinFiApp.ResetLogFolder(false);
			// Named by the current tick count. A file or folder already at that path is deleted
			// first, so the returned folder is always new and empty.
			path=System.IO.Path.Combine(logFolder,DateTime.Now.Ticks.ToString());
			bool fileExists=System.IO.File.Exists(path);
			if(fileExists){
				System.IO.File.Delete(path);
			}

			bool directoryExists=System.IO.Directory.Exists(path);
			if(directoryExists){
				System.IO.Directory.Delete(path,true);
			}

			System.IO.Directory.CreateDirectory(path);
			return path;
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(FileArchiver.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return string.Empty;
	}
}
