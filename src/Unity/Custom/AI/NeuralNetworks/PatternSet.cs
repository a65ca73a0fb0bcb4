/*
 * Holds the training patterns for a network, either added one at a time or read from a text file
 * with one pattern per line.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Unity.Custom.AI.NeuralNetworks
{
	public class PatternSet
	{		
		private List<Pattern> patternList;
		
		public PatternSet ()
		{
			patternList= new List<Pattern>();
		}
		
		public List<Pattern> Patterns
		{
			get
			{
				return patternList;
			}	
		}
		
		public void LoadPatternSet(string filename)
		{
			// A missing file leaves the current patterns untouched. An existing file clears them
			// first, so a parse error leaves only the lines read so far.
			if(File.Exists(filename))
			{				
				patternList.Clear();
				
				using (FileStream fs= new FileStream(filename, FileMode.Open))				
				using (StreamReader sr= new StreamReader(fs))
				{
					string linebuffer= sr.ReadLine();
					
					while(linebuffer != null)
					{
						if(!linebuffer.Equals(string.Empty))
						{					
							// Blank lines and lines starting with '/' are skipped as comments.
							if(!linebuffer[0].Equals('/'))
							{						
								patternList.Add(ExtractPattern(linebuffer));
							}
						}
						
						linebuffer= sr.ReadLine();
						
					}
				}
			}
		}
		
		private Pattern ExtractPattern(string buffer)
		{
			Pattern p= new Pattern();
			
			
			// Format: float, float, float, float, float = float, float, float			
			
			
			string[] inputs, outputs, both;
			char[] equSeperator= new char[]{'='};
			char[] cSeperator= new char[]{','};
			
			// "0.5, 1 = 0" gives inputs 0.5 and 1 and output 0. A line with no '=' throws
			// IndexOutOfRangeException, and text after a second '=' is ignored.
			both= buffer.Split(equSeperator);			
			
			inputs= both[0].Split(cSeperator);
			outputs= both[1].Split(cSeperator);
			
			foreach(String s in inputs)
			{
				p.AddToInput(float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
			}
			
			foreach(String s in outputs)
			{
				p.AddToOutput(float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
			}
			
			return p;
		}
		
		public void AddPattern(Pattern newPattern)
		{
			patternList.Add(newPattern);
		}
		
		public void RemovePattern(Pattern oldPattern)
		{
			patternList.Remove(oldPattern);	
		}
	}
}
