/*
 * Reads a Scala .scl tuning file into a description, a pitch count and an array of frequency
 * multipliers. Load feeds each text line to ReadScaleLine, which uses a running line count to tell
 * header lines from pitch lines; any false result stops loading.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace AudioPaint
{
	class Scale
	{
		private string file = "";
		private string description = "";
		/// <summary>
		/// Counts only non-comment lines: 1 is the description, 2 the pitch count, 3 onward the
		/// pitches.
		/// </summary>
		private int currentLine = 0;
		private int numPitches = 0;
		private float [] pitches;

		public int NumPitches { get { return numPitches; } }
		public string Description { get { return description; } }
		public float [] Pitches { get { return pitches; } }

		public void Dump()
		{
			for (int i = 0; i < pitches.Length; i++)
			{
			}
		}

		/// <summary>
		/// Returns false for other extensions, on read errors after a message box, or when a line
		/// is rejected; the file name is kept only after every line parses.
		/// </summary>
		public bool Load(string fileName)
		{
			if (fileName.EndsWith(".scl") || fileName.EndsWith(".SCL"))
			{
				// Reset so a later Load on the same object starts at the header again.
				currentLine = 0;
				try
				{
					using (StreamReader sr = new StreamReader(fileName))
					{
						string line;
						while ((line = sr.ReadLine()) != null)
							if (!ReadScaleLine(line))
								return false;
						
						file = fileName;
						return true;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("The file could not be read: " + ex.Message);
					return false;
				}
			}
			return false;
		}

		private bool ReadScaleLine(string line)
		{
			if (line.StartsWith("!"))
				return true;

			currentLine++;
			if (currentLine == 1)
			{
				description = line;
			}
			else if (currentLine == 2)
			{
				// the number of notes in the scale is located here
				numPitches = Convert.ToInt32(line);
				pitches = new float[numPitches];
			}
			else
			{
				line = line.Replace(" ", "");
				// With 12 pitches, the 15th counted line gives 13 > 12 and is rejected; too few
				// lines leave trailing entries at 0.
				if (currentLine - 2 > numPitches)
				{
					MessageBox.Show("There are more pitches than indicated in the .SCL file!");
					return false;
				}

				if (line.IndexOf('.') != -1)
				{
					// it's a cents value. convert it to a semitone distance pitch jump multiplier
					float cents = Convert.ToSingle(line, CultureInfo.InvariantCulture);
					// Computes 10^(cents/3986.313417), equal to 2^(cents/1200), so 1200.0 cents
					// gives 2.0.
					float result = (float)(Math.Exp((cents / 3986.313417) * Math.Log(10)));
					pitches[currentLine - 3] = result;
				}
				else
				{
					// if it isn't a cents value, it may be a fraction
					int fracDividePos = -1;
					if ((fracDividePos = line.IndexOf('/')) != -1)
					{
						// "3/2" splits at the slash into 3 and 2, giving 1.5.
						float numerator = Convert.ToSingle(line.Substring(0, fracDividePos));
						float denominator = Convert.ToSingle(line.Substring(fracDividePos + 1, line.Length - fracDividePos - 1));
						
						if (denominator == 0)
						{
							MessageBox.Show("There is an invalid pitch ratio in the .SCL file!");
							pitches = null;
							return false;
						}
						else
							pitches[currentLine - 3] = numerator / denominator;
					}
					else
					{
						// ...it must just be a single number
						pitches[currentLine - 3] = Convert.ToSingle(line);
					}
				}
			}
			return true;
		}

		public Scale()
		{

		}
	}
}
