/*
 * Reads and writes PCM wave files through shared header fields. ReadHeader walks the RIFF chunks,
 * records the format and where the data chunk starts, and sets bHeaderRead. ReadData needs that
 * flag, reads the data bytes and averages each frame's channels into Data. ReadAll runs the two in
 * order and stops at the first failure. After a successful Write, the header fields point at the
 * new file.
 */
using System;
using System.IO;
using System.Text;

namespace AudioPaint
{
	/// <summary>
	/// A PCM wave file. Reading mixes all channels into Data, one signal of Samples values in -1..1;
	/// Write saves Left and Right as 44100 Hz stereo.
	/// </summary>
	class WaveFile : ISoundFile
	{
		private string fileName;
		private ushort channels;
		private uint sampleRate;
		private ushort bitDepth;
		private long dataPosition;
		private uint dataSize;
		private bool bHeaderRead;

		private float[] data;
		public float[] Data
		{
			get { return data; }
			set { data = value; }
		}

		private int samples;
		public int Samples
		{
			get { return samples; }
			set { samples = value; }
		}

		private float[] left;
		public float[] Left
		{
			get { return left; }
			set { left = value; }
		}

		private float[] right;
		public float[] Right
		{
			get { return right; }
			set { right = value; }
		}

		public WaveFile(string fileName)
		{
			this.fileName = fileName;
		}

		public string GetFileName()
		{
			return fileName;
		}

		public string GetFormatDescription()
		{
			if (!bHeaderRead)
				return "";
			string layout = channels == 1 ? "mono" : channels == 2 ? "stereo" : channels + " channels";
			return "PCM, " + bitDepth + " bit, " + layout + ", " + sampleRate + " Hz";
		}

		public Result ReadAll()
		{
			Result result = ReadHeader();
			if (result != Result.Success)
				return result;
			return ReadData();
		}

		public Result ReadHeader()
		{
			// Cleared first so that a failed read never leaves an earlier file's header marked
			// usable.
			bHeaderRead = false;
			if (!File.Exists(fileName))
				return Result.FileDoesNotExist;

			try
			{
				using (BinaryReader br = new BinaryReader(File.OpenRead(fileName)))
				{
					if (br.BaseStream.Length < 12 || ReadId(br) != "RIFF")
						return Result.WrongFileType;
					br.ReadUInt32();
					if (ReadId(br) != "WAVE")
						return Result.WrongFileType;

					bool bFormatRead = false;
					// Chunks follow one another, each padded to an even size.
					while (br.BaseStream.Position + 8 <= br.BaseStream.Length)
					{
						string id = ReadId(br);
						uint size = br.ReadUInt32();
						// Odd sizes get one pad byte: a 3 byte chunk whose body starts at position
						// 20 is followed by the next chunk at 20 + 3 + 1 = 24.
						long next = br.BaseStream.Position + size + (size & 1);

						if (id == "fmt ")
						{
							ushort format = br.ReadUInt16();
							channels = br.ReadUInt16();
							sampleRate = br.ReadUInt32();
							// Byte rate and block align are skipped; ReadData works out the frame
							// size from channels and bit depth.
							br.ReadUInt32();
							br.ReadUInt16();
							bitDepth = br.ReadUInt16();
							// Only plain PCM with 8 or 16 bit samples is read.
							if (format != 1 || channels == 0 || (bitDepth != 8 && bitDepth != 16))
								return Result.UnsupportedFormat;
							bFormatRead = true;
						}
						else if (id == "data")
						{
							if (!bFormatRead)
								return Result.WrongFileType;
							dataPosition = br.BaseStream.Position;
							dataSize = size;
							bHeaderRead = true;
							return Result.Success;
						}
						// Seeking by the stated size also skips any extra bytes at the end of a
						// longer fmt chunk, and any chunk with another id.
						br.BaseStream.Seek(next, SeekOrigin.Begin);
					}
					return bFormatRead ? Result.NoData : Result.WrongFileType;
				}
			}
			catch (EndOfStreamException)
			{
				return Result.WrongFileType;
			}
			catch (Exception)
			{
				return Result.CanNotOpenFile;
			}
		}

		public Result ReadData()
		{
			if (!bHeaderRead)
				return Result.HeaderNotRead;

			int frameSize = channels * bitDepth / 8;
			// A partial frame at the end is dropped: 10 data bytes of 16 bit stereo give 2 frames
			// of 4 bytes.
			int frames = (int)(dataSize / frameSize);
			if (frames == 0)
				return Result.NoData;

			byte[] bytes;
			try
			{
				using (FileStream fs = File.OpenRead(fileName))
				{
					fs.Seek(dataPosition, SeekOrigin.Begin);
					bytes = new byte[(long)frames * frameSize];
					int read = 0;
					int n;
					// Read may return fewer bytes than asked for, so it is repeated until the
					// buffer is full or the file ends.
					while (read < bytes.Length && (n = fs.Read(bytes, read, bytes.Length - read)) > 0)
						read += n;
					// A data chunk that ends before its stated size is broken.
					if (read < bytes.Length)
						return Result.CanNotReadData;
				}
			}
			catch (Exception)
			{
				return Result.CanNotReadData;
			}

			data = new float[frames];
			int pos = 0;
			for (int i = 0; i < frames; i++)
			{
				float sum = 0;
				for (int c = 0; c < channels; c++)
				{
					// 8 bit samples are unsigned around 128, 16 bit samples signed little-endian.
					if (bitDepth == 8)
					{
						// Byte 0 gives -1, 128 gives 0 and 255 gives 0.9921875.
						sum += (bytes[pos] - 128) / 128f;
						pos++;
					}
					else
					{
						sum += (short)(bytes[pos] | (bytes[pos + 1] << 8)) / 32768f;
						pos += 2;
					}
				}
				// Averaging keeps the mix in -1..1; a left sample of 1 with a right of -1 mixes to
				// 0.
				data[i] = sum / channels;
			}
			samples = frames;
			return Result.Success;
		}

		public Result Write(string fileName, ushort bitDepth)
		{
			if (bitDepth != 16)
				return Result.UnsupportedFormat;
			if (left == null || right == null || left.Length == 0)
				return Result.NoData;

			// Four bytes per frame, from two 16 bit channels: 4410 frames make 17640 data bytes.
			uint size = (uint)left.Length * 4;
			try
			{
				using (BinaryWriter bw = new BinaryWriter(new BufferedStream(new FileStream(fileName, FileMode.Create))))
				{
					// The header is exactly 44 bytes, with the samples right after it.
					bw.Write("RIFF".ToCharArray());
					// The RIFF size counts everything after its own field: 4 for WAVE, 24 for the
					// fmt chunk, 8 for the data chunk header, plus the samples.
					bw.Write(36 + size);
					bw.Write("WAVE".ToCharArray());
					bw.Write("fmt ".ToCharArray());
					bw.Write((uint)16);
					bw.Write((ushort)1);
					bw.Write((ushort)2);
					bw.Write((uint)44100);
					bw.Write((uint)(44100 * 4));
					bw.Write((ushort)4);
					bw.Write((ushort)16);
					bw.Write("data".ToCharArray());
					bw.Write(size);

					for (int i = 0; i < left.Length; i++)
					{
						bw.Write(ToShort(left[i]));
						bw.Write(ToShort(right[i]));
					}
				}
			}
			catch (Exception)
			{
				return Result.CanNotCreateFile;
			}

			// The object describes the new file only after the write succeeds; Data and Samples
			// keep whatever they held before.
			this.fileName = fileName;
			channels = 2;
			sampleRate = 44100;
			this.bitDepth = bitDepth;
			dataPosition = 44;
			dataSize = size;
			bHeaderRead = true;
			return Result.Success;
		}

		private static string ReadId(BinaryReader br)
		{
			return Encoding.ASCII.GetString(br.ReadBytes(4));
		}

		/// <summary>
		/// Values beyond -1..1 are held at full scale rather than wrapping round.
		/// </summary>
		private static short ToShort(float value)
		{
			return (short)Math.Round(Math.Max(-1f, Math.Min(1f, value)) * short.MaxValue);
		}
	}
}
