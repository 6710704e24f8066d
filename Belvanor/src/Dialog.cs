/*
 * Wraps Windows Forms file, folder, message and text-input dialogs in static calls whose message
 * boxes use the application's product name as caption. Pickers and input dialogs take the starting
 * value by ref and overwrite it only when the user closes with OK, returning whether that
 * happened. Shorter overloads chain down to the fullest one, filling each dropped argument with an
 * empty string or false. The InputBox variants turn that ref style into a return value that falls
 * back to the default on cancel, and each dialog form created here is disposed before its method
 * returns.
 */
using System.Windows.Forms;

namespace Belvanor
{
    public sealed class Dialog
    {
        //****************************ファイル名/ディレクトリ関連***************************************

        //1. Application.ProductNameを取得
        static string getProductName
        { 
            get{
                return Application.ProductName; }
        }

        //2. Windows標準のオープン/セーブダイアログ
        /// <summary>
        /// Windows標準のファイルダイアログを表示する
        /// </summary>
        /// <param name="fileName">初期表示するファイル名を設定、あるいはした後で即ファイル名を返す</param>
        /// <param name="title">ダイアログのタイトル（省略すると"保存"とか"開く"を自動選択）</param>
        /// <param name="filter">ファイルの種類文字列 e.g., "ゲームデータファイル(*.nsd)|*.nsd"</param>
        /// <param name="defaultExt">指定しなかったときに自動的につけられる拡張子</param>
        public static bool PromptForFileName(ref string fileName, string title, string filter, string defaultExt, string initDir, bool saveDialog)
        {
            // The cast gives the conditional the single type FileDialog, so the common properties
            // below can be set without caring which dialog was built.
            FileDialog dlg = saveDialog ? new SaveFileDialog() : (FileDialog)new OpenFileDialog();

            // A using on an existing variable still disposes the dialog when the block exits,
            // including when ShowDialog throws.
            using (dlg)
            {
                dlg.FileName = fileName;
                // With RestoreDirectory set, the dialog puts the process's current directory back
                // after closing, so relative paths elsewhere are not shifted by browsing.
                dlg.RestoreDirectory = true;

                dlg.DefaultExt = defaultExt;//saveDialogの時には自動的に後ろに付けられる
                // Only an empty filter becomes the all-files pattern; any other value, including
                // null, is passed through as given.
                dlg.Filter = (filter == "") ? "すべてのファイル(*.*)|*.*" : filter;

                dlg.InitialDirectory = initDir;
                // An empty title picks "保存" for a save dialog and "開く" for an open one.
                dlg.Title = (title == "") ? (saveDialog ? "保存" : "開く") : title;

                DialogResult res = dlg.ShowDialog();
                // On cancel fileName keeps the caller's value, so callers must check the return
                // value rather than the string.
                if (res == DialogResult.OK)
                    fileName = dlg.FileName;

                return res == DialogResult.OK;

            }
        }

        #region overload series of PromptForFileName
        /// <summary>
        /// Each overload drops the last parameter and passes a default, so PromptForFileName(ref f)
        /// ends as an open dialog titled "開く" with the all-files filter, no default extension and
        /// no initial directory.
        /// </summary>
        static public bool PromptForFileName(ref string fileName, string title, string filter, string defaultExt, string initDir)
        {
            return PromptForFileName(ref fileName, title, filter, defaultExt, initDir, false);
        }
        static public bool PromptForFileName(ref string fileName, string title, string filter, string defaultExt)
        {
            return PromptForFileName(ref fileName, title, filter, defaultExt, "");
        }
        static public bool PromptForFileName(ref string fileName, string title, string filter)
        {
            return PromptForFileName(ref fileName, title, filter, "");
        }
        static public bool PromptForFileName(ref string fileName, string title)
        {
            return PromptForFileName(ref fileName, title, "");
        }
        static public bool PromptForFileName(ref string fileName)
        {
            return PromptForFileName(ref fileName, "");
        }
        #endregion

        /// <summary>
        /// Windows標準のディレクトリ選択ダイアログを表示する。成功したかを返す。
        /// </summary>
        /// <param name="description">上のバーに表示する文字列</param>
        /// <param name="rootFolder">ダイヤログを開いたときの一番親となる位置</param>
        /// <param name="directory">初期ディレクトリ、成功時には新たに選択されたディレクトリが返る</param>
        /// <param name="showNewFolderButton">ディレクトリの新規作成ボタンを出力する</param>
        static public bool SelectDirectory(string description, System.Environment.SpecialFolder rootFolder,
            ref string directory, bool showNewFolderButton)
        {
            DialogResult res;
            // Disposed in the finally block, so the dialog is released even when ShowDialog
            // throws.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            try
            {
                dlg.Description = description;
                dlg.RootFolder = rootFolder;
                dlg.ShowNewFolderButton = showNewFolderButton;

                // Starting selection; it is replaced only when the user confirms with OK.
                dlg.SelectedPath = directory;//最初のディレクトリ設定

                if ((res = dlg.ShowDialog()) == DialogResult.OK)//成功時
                    directory = dlg.SelectedPath;

            }
            finally { dlg.Dispose(); }

            // res is always assigned here, because an exception in the try block skips this
            // return.
            return res == DialogResult.OK;
        }
        static public bool SelectDirectory(string description, System.Environment.SpecialFolder rootFolder, ref string directory)
        {
            return SelectDirectory(description, rootFolder, ref directory, false);
        }



        //****************************メッセージボックス/テキスト入力ボックス関連***************************************

        static public void Alert(string prompt) {
            // A single OK button, so nothing is returned.
            MessageBox.Show(prompt, getProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        static public void Error(string caption)
        {
            MessageBox.Show(caption, getProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        static public bool InputQuery(string prompt, ref string text)
        {
            using (Dialogs.InputDialog dlg = new Dialogs.InputDialog())
            {
                dlg.Prompt = prompt;
                dlg.InputText.Text = text;
                // Selecting the initial text lets the user's first keystroke replace it.
                dlg.InputText.SelectAll();
                if (dlg.ShowDialog() == DialogResult.OK) {
                    text = dlg.InputText.Text;
                }

                // The result is read from DialogResult after the dialog has closed, before the
                // using block disposes it.
                return dlg.DialogResult == DialogResult.OK;
            }
        }
        
        /// <summary>
        /// ダイアログを表示しテキスト入力させる。OKであればtextに入力された文字を返す。
        /// </summary>
        /// <param name="prompt">ラベルの文字列</param>
        /// <param name="banStrings">禁止文字配列</param>
        /// <param name="text">初期値、OK時には入力された文字</param>
        /// <returns>OKで閉じられたか</returns>
        public static bool InputQuery(string prompt, string[] banStrings, ref string text)
        {
            using (Dialogs.InputDialogBanStrings dlg = new Dialogs.InputDialogBanStrings())
            {
                dlg.Prompt = prompt;
                dlg.InputText.Text = text;
                // The banned strings are handed to the dialog before it is shown; this method
                // itself does no checking of the text.
                dlg.BanStrings = banStrings;
                dlg.InputText.SelectAll();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    text = dlg.InputText.Text;
                }

                // Reads the result the closed dialog kept, before the using block disposes it.
                return dlg.DialogResult == DialogResult.OK;
            }
        }
        /// <summary>
        /// ダイアログを表示しコンボボックスでテキスト入力させる。OKであればtextに入力された文字を返す。
        /// </summary>
        /// <param name="prompt">ラベルの文字列</param>
        /// <param name="candidacy">候補のString[]</param>
        /// <param name="dropDownList">候補からの選択のみにする</param>
        /// <param name="text">コンボボックステキスト初期値、OK時には入力された文字</param>
        /// <returns>OKで閉じられたか</returns>
        public static bool InputQueryCombo(string prompt, string[] candidacy, bool dropDownList, ref string text)
        {
            using(Dialogs.InputComboDialog input = new Dialogs.InputComboDialog())
            {
                input.Prompt = prompt;
                input.InputText.Text = text;
                // Candidates are added after the initial text; with dropDownList the style becomes
                // DropDownList, where the user can only pick from the items.
                input.InputText.Items.AddRange(candidacy);
                if (dropDownList)
                    input.InputText.DropDownStyle = ComboBoxStyle.DropDownList;

                input.InputText.SelectAll();
                if (input.ShowDialog() == DialogResult.OK) {
                    text = input.InputText.Text;                    
                }

                // Same outcome as the ShowDialog check above, read from the closed dialog.
                return input.DialogResult == DialogResult.OK;
            }

        }
        
        
        #region overload series of InputQuery
        /// <summary>
        /// Cancel and an unchanged OK look the same to the caller: with def "abc", both return
        /// "abc".
        /// </summary>
        static public string InputBox(string prompt, string def)
        {
            string text = def;

            if(InputQuery(prompt, ref text))
                return text;

            return def;
        }
        static public string InputBox(string prompt, string[] banStrings, string def)
        {
            string text = def;

            // Same pattern as above, with the banned-string dialog doing the input.
            if (InputQuery(prompt, banStrings, ref text))
                return text;

            return def;
        }
        static public string InputBoxCombo(string prompt, string[] candidacy, bool dropDownList, string def)
        {
            string text = def;

            // Same pattern for the combo dialog; on cancel def comes back even if it is not among
            // the candidates.
            if (InputQueryCombo(prompt, candidacy, dropDownList, ref text))
                return text;

            return def;
        }
        #endregion
    

        //****************************確認メッセージボックス関連***************************************
        static public bool Confirm(string caption)
        {
            // Yes is the default button, so pressing Enter answers true.
            return MessageBox.Show(caption, getProductName, MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                == DialogResult.Yes;
        }
        static public bool ConfirmDefaultNo(string prompt)
        {
            // No is the default button here, so Enter answers false; Application.ProductName gives
            // the same caption as getProductName.
            return MessageBox.Show(prompt, Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }


        //****************************チェックダイアログ関連***************************************
        static public bool ConfirmWithCheck(string prompt, string checkText, ref bool check)
        {
            using (Dialogs.DialogWithChecked dlg = new Dialogs.DialogWithChecked())
            {
                dlg.Prompt = prompt;
                dlg.Check.Text = checkText;
                dlg.Check.Checked = check;

                // check is written back only on OK, so a box toggled and then cancelled leaves the
                // caller's flag unchanged.
                if (dlg.ShowDialog() == DialogResult.OK) {
                    check = dlg.Check.Checked;
                }

                return dlg.DialogResult == DialogResult.OK;
            }
        }
    }
}
