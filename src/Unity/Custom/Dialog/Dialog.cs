/*
 * Stores one dialog's texts and audio names per language in the order added, and picks the entry
 * for the language index shared by all dialogs.
 */
using System;
using System.Collections.Generic;
namespace Unity.Custom.Dialog
{
	public class Dialog
	{
		/// <summary>
		/// Index into every dialog's text and audio lists; a dialog with fewer entries returns a
		/// placeholder message instead.
		/// </summary>
		public static int Language=0;
		public static bool DisplaySubtitles=true;
		string id;
		List<string> allTexts;
		List<string> allAudios;

		public Dialog (string dialogID)
		{
			id=dialogID;
			allAudios=new List<string>();
			allTexts=new List<string>();
		}


		public string Text
		{
			get
			{
				if(DisplaySubtitles)
				{
					return GetCurrentText();
				}
				else
				{
					// With subtitles off the text is empty, while Audio still returns the current
					// entry.
					return string.Empty;
				}
			}
		}
		public string Audio
		{
			get
			{
				return GetCurrentAudio();
			}
		}
		public string ID
		{
			get
			{
				return id;
			}
		}
		public void AddText(string newText)
		{
			allTexts.Add(newText);
		}
		public void AddAudio(string newAudio)
		{
			allAudios.Add(newAudio);
		}
		public void ChangeText(int language, string newText)
		{
			// Only an existing slot is replaced; an index at or past the count is ignored, so
			// languages must first be added in order.
			if(language<allTexts.Count)
			{
				allTexts[language]=newText;
			}
		}
		public void ChangeAudio(int language, string newAudio)
		{
			if(language<allAudios.Count)
			{
				allAudios[language]=newAudio;
			}
		}

		private string GetCurrentText()
		{
			string result="No Text For Current Language!";
			if(allTexts.Count>0)
			{
				if(allTexts.Count>Language)
				{
					result=allTexts[Language];
				}
			}
			return result;
		}
		public List<string> GetAllTexts()
		{
			// Returns a copy, so changing that list leaves this dialog untouched.
			List<string> result= new List<string>();
			foreach(string curText in allTexts)
			{
				result.Add(curText);
			}
			return result;
		}
		private string GetCurrentAudio()
		{
			string result="No Audio For Current language!";
			if(allAudios.Count>0)
			{
				if(allAudios.Count>Language)
				{
					result=allAudios[Language];
				}
			}
			return result;
		}
		public List<string> GetAllAudios()
		{
			List<string> result= new List<string>();
			foreach(string curAudio in allAudios)
			{
				result.Add(curAudio);
			}
			return result;
		}

	}
}
