/*
 * Defines result codes and a contract for reading sound files and writing them out at a chosen bit
 * depth.
 */
namespace AudioPaint
{
	public enum Result
	{
		FileDoesNotExist = 0, CanNotOpenFile = 1, CanNotCreateFile = 2, WrongFileType = 3, UnsupportedFormat = 4, 
		/// <summary>
		/// Success is the last code, after every failure.
		/// </summary>
		HeaderNotRead = 5, CanNotReadData = 6, NoData = 7, Success = 8, 
	}

	public interface ISoundFile
	{
		string GetFileName();
		string GetFormatDescription();
		Result ReadAll();   // first header, then data
		Result ReadHeader();
		Result ReadData();
		Result Write(string fileName, ushort bitDepth);
	}
}
