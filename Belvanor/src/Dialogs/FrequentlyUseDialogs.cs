using System;
using System.IO;
using System.Windows.Forms;

namespace Belvanor.Dialogs
{
	/// <summary>Common dialog of frequently use.</summary>
	[Obsolete("このクラスはChie名前空間に移動しました。Belvanor.Dialogクラスをお使いください")]
	public class FrequentlyUseDialogs
	{
		/// <summary>
		/// Only static members; every call forwards unchanged to Dialog or to the code below.
		/// </summary>
		private FrequentlyUseDialogs()
		{
		}

		/// <summary>Open an input form.</summary>
		/// <param name="prompt">Text to prompt the user.</param>
		/// <param name="text">Text in initial</param>
		/// <returns>True if the user selected OK button.</returns>
		public static bool InputQuery(string prompt, ref string text)
		{
			return Dialog.InputQuery(prompt, ref text);
		}

		/// <summary>Open an input form.(Validation option)</summary>
		/// <param name="prompt">Text to prompt the user.</param>
		/// <param name="banStrings">The string set that user can not enter from the list (Exclusion list).</param>
		/// <param name="text">Text in initial</param>
		/// <returns>True if the user selected OK button.</returns>
		public static bool InputQuery(string prompt, string[] banStrings, ref string text)
		{
			return Dialog.InputQuery(prompt, banStrings, ref text);
		}

		public static bool InputQueryCombo(string prompt, string[] candidacy, bool dropDownList, ref string text)
		{
			return Dialog.InputQueryCombo(prompt, candidacy, dropDownList, ref text);
		}

		/// <summary>Open an input form and return an entered string.</summary>
		/// <param name="prompt">Text to prompt the user.</param>
		/// <param name="def">Text in initial</param>
		/// <returns>Entered string or canceled then def.</returns>
		public static string InputBox(string prompt, string def)
		{
			return Dialog.InputBox(prompt, def);
		}

		/// <summary>Open an input form and return an entered string. (Validation option)</summary>
		/// <param name="prompt">Text to prompt the user.</param>
		/// <param name="banStrings">The string set that user can not enter from the list (Exclusion list).</param>
		/// <param name="def">Text in initial</param>
		/// <returns>Entered string or canceled then def.</returns>
		public static string InputBox(string prompt, string[] banStrings, string def)
		{
			return Dialog.InputBox(prompt, banStrings, def);
		}

		public static string InputBoxCombo(string prompt, string[] candidacy, bool dropDownList, string def)
		{
			return Dialog.InputBoxCombo(prompt, candidacy, dropDownList, def);
		}

		/// <summary>
		/// <p>Open an alert dialog-box.</p>
		/// </summary>
		/// <param name="prompt">Text to prompt the user.</param>
		public static void Alert(string prompt)
		{
			Dialog.Alert(prompt);
		}

		/// <summary>
		/// <p>Open a confirm dialog-box with yes/no-button.</p>
		/// </summary>
		/// <param name="prompt">Text to prompt the user.</param>
		/// <returns>True if the user selected yes/no-button.</returns>
		public static bool Confirm(string prompt)
		{
			return Dialog.Confirm(prompt);
		}

		/// <summary>
		/// <p>Open a confirm dialog-box with OK/cancel-button. (Default cancel)</p>
		/// </summary>
		/// <param name="prompt">Text to prompt the user.</param>
		/// <returns>True if the user selected OK-button.</returns>
		public static bool ConfirmDefaultNo(string prompt)
		{
			// Button2 is the default, so pressing Enter answers Cancel.
			return MessageBox.Show(
				prompt,
				Application.ProductName,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) == DialogResult.OK;
		}

		/// <summary>
		/// <p>Open a confirm dialog-box with yes/no-button and checkbox.</p>
		/// </summary>
		/// <param name="prompt">Text to prompt the user.</param>
		/// <param name="checkText">Text of checkbox.</param>
		/// <param name="check">The value of checkbox when dialog-box opened. And, The value when user select any reply.</param>
		/// <returns>True if the user selected yes/no-button.</returns>
		public static bool ConfirmWithCheck(string prompt, string checkText, ref bool check)
		{
			using (DialogWithChecked dialog = new DialogWithChecked())
			{
				dialog.Prompt = prompt;
				dialog.Check.Text = checkText;
				dialog.Check.Checked = check;
				// check is written back only on OK. On cancel the caller's value stays as it was.
				if ( dialog.ShowDialog() == DialogResult.OK)
				{
					check = dialog.Check.Checked;
				}
				// ShowDialog has already set DialogResult, so this repeats the result of the show.
				return dialog.DialogResult == DialogResult.OK;
			}
		}

		/// <summary>
		/// <p>Open a dialog-box for decide file name.</p>
		/// </summary>
		/// <param name="fileName">The file name when dialog-box opened. And, The value when user select any file.</param>
		/// <param name="title">The title of the dialog-box.</param>
		/// <param name="filter">The filter of the file.</param>
		/// <param name="defaultExt">The extension of the file in default.</param>
		/// <param name="initDir">The directory name in initial.</param>
		/// <param name="saveDialog">True if it is file saving-dialog. False if it is file loading-dialog.</param>
		/// <returns>True if the user selected any file.</returns>
		public static bool PromptForFileName(ref string fileName, string title, string filter, string defaultExt, string initDir, bool saveDialog)
		{
			FileDialog dlgFile;
			if (saveDialog)
			{
				dlgFile = new SaveFileDialog();
			}
			else
			{
				dlgFile = new OpenFileDialog();
			}

			DialogResult result;
			try
			{
				dlgFile.FileName = fileName;
				// RestoreDirectory puts the process current directory back after the dialog
				// closes.
				dlgFile.RestoreDirectory = true;
				dlgFile.DefaultExt = defaultExt;
				// Only an exact empty string selects the all-files filter. null is passed through
				// as is, and the title below behaves the same way.
				dlgFile.Filter = filter == "" ? "すべてのファイル(*.*)|*.*" : filter;
				dlgFile.InitialDirectory = initDir;
				dlgFile.Title = title == "" ? (saveDialog ? "保存" : "開く") : title;

				result = dlgFile.ShowDialog();
				// fileName changes only when the user confirms.
				if (result == DialogResult.OK)
				{
					fileName = dlgFile.FileName;
				}
			}
			finally
			{
				// Disposed in finally, so the dialog is released even if ShowDialog throws. In
				// that case result is never read.
				dlgFile.Dispose();
			}
			return result == DialogResult.OK;
		}

		/// <summary>
		/// <p>Open a dialog-box for decide file name.</p>
		/// </summary>
		/// <param name="fileName">The file name when dialog-box opened. And, The value when user select any file.</param>
		/// <param name="title">The title of the dialog-box.</param>
		/// <param name="filter">The filter of the file.</param>
		/// <param name="defaultExt">The extension of the file in default.</param>
		/// <param name="initDir">The directory name in initial.</param>
		/// <returns>True if the user selected any file.</returns>
		public static bool PromptForFileName(ref string fileName, string title, string filter, string defaultExt, string initDir)
		{
			// The shorter overloads chain down to this one, always as an open dialog with empty
			// strings for the omitted arguments.
			return PromptForFileName(ref fileName, title, filter, defaultExt, initDir, false);
		}

		/// <summary>
		/// <p>Open a dialog-box for decide file name.</p>
		/// </summary>
		/// <param name="fileName">The file name when dialog-box opened. And, The value when user select any file.</param>
		/// <param name="title">The title of the dialog-box.</param>
		/// <param name="filter">The filter of the file.</param>
		/// <param name="defaultExt">The extension of the file in default.</param>
		/// <returns>True if the user selected any file.</returns>
		public static bool PromptForFileName(ref string fileName, string title, string filter, string defaultExt)
		{
			return PromptForFileName(ref fileName, title, filter, defaultExt, "");
		}

		/// <summary>
		/// <p>Open a dialog-box for decide file name.</p>
		/// </summary>
		/// <param name="fileName">The file name when dialog-box opened. And, The value when user select any file.</param>
		/// <param name="title">The title of the dialog-box.</param>
		/// <param name="filter">The filter of the file.</param>
		/// <returns>True if the user selected any file.</returns>
		public static bool PromptForFileName(ref string fileName, string title, string filter)
		{
			return PromptForFileName(ref fileName, title, filter, "");
		}

		/// <summary>
		/// <p>Open a dialog-box for decide file name.</p>
		/// </summary>
		/// <param name="fileName">The file name when dialog-box opened. And, The value when user select any file.</param>
		/// <param name="title">The title of the dialog-box.</param>
		/// <returns>True if the user selected any file.</returns>
		public static bool PromptForFileName(ref string fileName, string title)
		{
			return PromptForFileName(ref fileName, title, "");
		}

		/// <summary>
		/// <p>Open a dialog-box for decide file name.</p>
		/// </summary>
		/// <param name="fileName">The file name when dialog-box opened. And, The value when user select any file.</param>
		/// <returns>True if the user selected any file.</returns>
		public static bool PromptForFileName(ref string fileName)
		{
			return PromptForFileName(ref fileName, "");
		}

		/// <summary>
		/// <p>Open a dialog-box for decide folder name.</p>
		/// </summary>
		/// <param name="description">Description of the dlalog.</param>
		/// <param name="rootFolder">Root folder of browse directories.</param>
		/// <param name="directory">Directory path to default, and also change it when return true.</param>
		/// <param name="showNewFolderButton">Whether display a new-folder-button or not.</param>
		/// <returns></returns>
		public static bool SelectDirectory(string description, Environment.SpecialFolder rootFolder, ref string directory, bool showNewFolderButton)
		{
			DialogResult ret;
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			try
			{
				dialog.Description = description;
				dialog.RootFolder = rootFolder;
				dialog.ShowNewFolderButton = showNewFolderButton;
				// The initial selection only shows if it lies under rootFolder.
				dialog.SelectedPath = directory;
				if ( (ret = dialog.ShowDialog()) == DialogResult.OK )
				{
					// directory changes only on OK.
					directory = dialog.SelectedPath;
				}
			}
			finally
			{
				dialog.Dispose();
			}
			return ret == DialogResult.OK;
		}

		/// <summary>
		/// <p>Open a dialog-box for decide folder name.</p>
		/// </summary>
		/// <param name="description">Description of the dlalog.</param>
		/// <param name="rootFolder">Root folder of browse directories.</param>
		/// <param name="directory">Directory path to default, and also change it when return true.</param>
		/// <returns></returns>
		public static bool SelectDirectory(string description, Environment.SpecialFolder rootFolder, ref string directory)
		{
			return SelectDirectory(description, rootFolder, ref directory, false);
		}
	}
}
