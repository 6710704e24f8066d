/*
 * Defines three fixed-size modal forms: a text prompt, a text prompt whose OK button is disabled
 * while the entry equals a banned string, and a prompt with a checkbox. Each exposes its controls
 * through properties, and each button's DialogResult closes the form with that result when it is
 * shown through ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvanor.Dialogs
{
	/// <summary>
	/// Input an expression.
	/// </summary>
	internal class InputDialog : Form
	{
		private Button cancelButton;
		private Button okButton;
		private Label prompt;
		private TextBox inputText;
		/// <summary>
		/// The title is the application's product name, the tab order runs prompt, text box, OK,
		/// Cancel, and Enter and Esc trigger OK and Cancel.
		/// </summary>
		public InputDialog()
		{
			SuspendLayout();
			InitializeComponent();
			this.Text = Application.ProductName;
			inputText.Name = "inputText";
			inputText.TabIndex = 1;
			prompt.Name = "prompt";
			prompt.TabIndex = 0;
			okButton.FlatStyle = FlatStyle.System;
			okButton.Name = "okButton";
			okButton.TabIndex = 2;
			cancelButton.FlatStyle = FlatStyle.System;
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 3;
			this.AcceptButton = okButton;
			this.AutoScaleBaseSize = new Size(5, 12);
			this.CancelButton = cancelButton;
			this.Name = "InputDialog";
			this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ClientSize = new Size(318, 97);
			ResumeLayout(false);
		}
		private void InitializeComponent()
		{
			this.inputText = new System.Windows.Forms.TextBox();
			this.prompt = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.inputText.Location = new System.Drawing.Point(12, 44);
			this.inputText.Size = new System.Drawing.Size(300, 19);
			this.inputText.Text = "";
			this.prompt.Location = new System.Drawing.Point(16, 8);
			this.prompt.Size = new System.Drawing.Size(296, 32);
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(148, 68);
			this.okButton.Size = new System.Drawing.Size(80, 24);
			this.okButton.Text = "OK";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(232, 68);
			this.cancelButton.Size = new System.Drawing.Size(80, 24);
			this.cancelButton.Text = "キャンセル";
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.prompt);
			this.Controls.Add(this.inputText);
		}

		/// <summary>
		/// Text to prompt the user.
		/// </summary>
		public string Prompt
		{
			get { return prompt.Text; }
			set { prompt.Text = value; }
		}
		
		/// <summary>
		/// Indicate a form to enter text to the user.
		/// </summary>
		public TextBox InputText
		{
			get { return inputText; }
		}

		/// <summary>
		/// Button for decision.
		/// </summary>
		protected Button OkButton
		{
			get { return okButton; }
		}
	}

	/// <summary>
	/// An input-form which has a validation.
	/// </summary>
	internal class InputDialogBanStrings : InputDialog
	{
		/// <summary>
		/// Compared against the whole entry; it must be non-null before the user edits the text,
		/// since the change handler enumerates it.
		/// </summary>
		private string[] banStrings;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Subscribed on load, so each later edit of the entry re-runs the check.
			this.InputText.TextChanged += new EventHandler(InputTextTextChanged);
		}

		/// <summary>
		/// The string set that user can not enter from the list (Exclusion list).
		/// </summary>
		public string[] BanStrings
		{
			get { return banStrings; }
			set { banStrings = value; }
		}
		
		/// <summary>
		/// The comparison is exact and case-sensitive: with bans {"a", "b"}, entering "a" disables
		/// OK, while "A" or "ab" leaves it enabled.
		/// </summary>
		private void InputTextTextChanged(object sender, EventArgs e)
		{
			bool enable = true;
			foreach(string s in BanStrings)
			{
				if ( s == this.InputText.Text )
				{
					enable = false;
					break;
				}
			}
			OkButton.Enabled = enable;
		}
	}

	/// <summary>
	/// Input form with checkbox.
	/// </summary>
	/// <remarks>
	/// The form is invisible-resizing-border.
	/// </remarks>
	internal class DialogWithChecked : Form
	{
		private Button cancelButton;
		private Label prompt;
		private Button okButton;
		private CheckBox boolVal;
		/// <summary>
		/// Centered on the parent window; ConfirmWithCheck sets Check before showing and copies
		/// Check.Checked back only after OK.
		/// </summary>
		public DialogWithChecked()
		{
			SuspendLayout();
			InitializeComponent();
			boolVal.Name = "boolVal";
			boolVal.TabIndex = 1;
			okButton.FlatStyle = FlatStyle.System;
			okButton.TabIndex = 2;
			okButton.Name = "okButton";
			prompt.Name = "prompt";
			prompt.TabIndex = 0;
			cancelButton.FlatStyle = FlatStyle.System;
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 3;
			this.AcceptButton = okButton;
			this.AutoScaleBaseSize = new Size(7, 13);
			this.CancelButton = cancelButton;
			this.Name = "DialogWithChecked";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
		private void InitializeComponent()
		{
			this.boolVal = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.prompt = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.boolVal.Location = new System.Drawing.Point(32, 24);
			this.boolVal.Size = new System.Drawing.Size(200, 24);
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(64, 52);
			this.okButton.Size = new System.Drawing.Size(80, 24);
			this.okButton.Text = "OK";
			this.prompt.Location = new System.Drawing.Point(20, 8);
			this.prompt.Size = new System.Drawing.Size(212, 16);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(148, 52);
			this.cancelButton.Size = new System.Drawing.Size(80, 24);
			this.cancelButton.Text = "キャンセル";
			this.ClientSize = new System.Drawing.Size(240, 81);
			this.Controls.Add(this.boolVal);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.prompt);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
		}

		/// <summary>
		/// Text to prompt the user.
		/// </summary>
		public string Prompt
		{
			get { return prompt.Text; }
			set { prompt.Text = value; }
		}

		/// <summary>
		/// Obtain a checkbox to select by the user.
		/// </summary>
		public CheckBox Check
		{
			// Returns the control itself, so callers set its Text and Checked directly.
			get { return boolVal; }
		}
	}
}
