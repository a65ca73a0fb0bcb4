/*
 * Keeps a list of dialogs, finds or replaces them by ID, and reads or writes them as XML where
 * each dialog element has an ID attribute plus Text and Audio elements with one child per
 * language. Child order in the file becomes the language index.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Unity.Custom.Dialog
{
	public class DialogManager
	{
		List<Dialog> allDialogs;
		public DialogManager()
		{
			allDialogs= new List<Dialog>();
		}
		public List<Dialog> AllDialogs
		{
			get
			{
				return allDialogs;
			}
			set
			{
				allDialogs=value;
			}
		}
		public void AddDialog(Dialog newDialog)
		{
			allDialogs.Add(newDialog);
		}
		public void RemoveDialog(Dialog oldDialog)
		{
			if(allDialogs.Contains(oldDialog))
			{
				allDialogs.Remove(oldDialog);
			}
		}
		public void UpdateDialog(Dialog newDialog)
		{
			// If no dialog has this ID, the lookup returns a new placeholder not in the list, so
			// nothing is removed and the dialog is simply added.
			RemoveDialog(GetDialogByID(newDialog.ID));
			AddDialog(newDialog);
		}
		public List<string> GetAllDialogIDs()
		{
			List<string> result= new List<string>();
			foreach(Dialog curDiag in allDialogs)
			{
				result.Add(curDiag.ID);
			}
			return result;

		}
		public void LoadXml(string filename)
		{
			// The list is replaced before loading, so a file that fails to load leaves the manager
			// empty.
			allDialogs=new List<Dialog>();
			Dialog curDialog;
			XmlDocument doc = new XmlDocument();
			// Without a resolver, external resources the file refers to are not fetched.
			doc.XmlResolver=null;
			doc.Load(filename);
			XmlElement rootElement = doc.DocumentElement;

			// Each child node is cast to XmlElement, so a comment node here would throw, as would
			// a missing ID attribute; names of the children under Text and Audio are not checked.
			foreach(XmlElement dial in rootElement.ChildNodes)
			{
				curDialog=new Dialog(dial.Attributes["ID"].Value);
				foreach(XmlElement Texts in dial.GetElementsByTagName("Text"))
				{
					foreach(XmlElement curText in Texts.ChildNodes)
					{
						curDialog.AddText(curText.InnerText);
					}
				}
				foreach(XmlElement Audios in dial.GetElementsByTagName("Audio"))
				{
					foreach(XmlElement curAudio in Audios.ChildNodes)
					{
						curDialog.AddAudio(curAudio.InnerText);
					}
				}
				this.allDialogs.Add(curDialog);
			}
		}
		public void SaveXML(string filename)
		{
			XmlWriterSettings saveSettings = new XmlWriterSettings();
			saveSettings.Indent=true;
			saveSettings.NewLineOnAttributes=true;
			using (XmlWriter saveFile = XmlWriter.Create(filename, saveSettings))
			{
				saveFile.WriteStartDocument();
				saveFile.WriteStartElement("Dialogs");
				foreach(Dialog dialog in this.allDialogs)
				{
					saveFile.WriteStartElement("Dialog");
					saveFile.WriteAttributeString("ID",dialog.ID);
					saveFile.WriteStartElement("Text");
					foreach(string text in dialog.GetAllTexts())
					{
						saveFile.WriteElementString("a",text);
					}
					saveFile.WriteEndElement();//Text
					saveFile.WriteStartElement("Audio");
					foreach(string audio in dialog.GetAllAudios())
					{
						saveFile.WriteElementString("a",audio);
					}
					saveFile.WriteEndElement();//Audio
					saveFile.WriteEndElement();//Dialog
				}
				saveFile.WriteEndElement();//Dialogs
			}
		}


		public Dialog GetDialogByID(string id)
		{
			// Never returns null: with no match the caller gets a placeholder dialog, and with
			// duplicate IDs the last match wins.
			Dialog result=new Dialog("NoDialogFound");
			result.AddText("ERROR:Dialog Not Found In DialogManager");
			foreach(Dialog curDiag in allDialogs)
			{
				if(curDiag.ID.Equals(id))
				{
					result=curDiag;
				}
			}

			return result;
		}
	}
}
