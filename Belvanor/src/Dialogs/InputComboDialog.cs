/*
 * Builds a fixed-size modal form with a prompt label, a combo box and OK/Cancel buttons; callers
 * set Prompt, fill or read InputText, and take the answer from the ShowDialog result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Belvanor.Dialogs
{
	/// <summary>
	/// Prompt for select to the user.
	/// <para>Because of it is draft, cannot be resizable.</para>
	/// </summary>
	internal class InputComboDialog : Form
	{
		private Button cancelButton;
		private Button okButton;
		private Label prompt;
		private ComboBox inputText;
		/// <summary>
		/// Enter and Esc trigger OK and Cancel through AcceptButton and CancelButton, and each
		/// button's DialogResult closes the modal form with that result; the tab order runs prompt,
		/// combo box, OK, Cancel.
		/// </summary>
		public InputComboDialog()
		{
			SuspendLayout();
			InitializeComponent();
			okButton.FlatStyle = FlatStyle.System;
			okButton.Name = "okButton";
			okButton.TabIndex = 6;
			this.AutoScaleBaseSize = new Size(5, 12);
			this.ClientSize = new Size(316, 95);
			cancelButton.FlatStyle = FlatStyle.System;
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 7;
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
			this.inputText.Name = "inputText";
			this.inputText.TabIndex = 5;
			this.prompt.Name = "prompt";
			this.prompt.TabIndex = 4;
			this.Name = "InputComboDialog";
			this.ShowInTaskbar = false;
			ResumeLayout(false);
		}
		private void InitializeComponent()
		{
			this.inputText = new System.Windows.Forms.ComboBox();
			this.prompt = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.inputText.Location = new System.Drawing.Point(12, 44);
			this.inputText.Size = new System.Drawing.Size(300, 20);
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
		/// Draw a dropdown-combo-box to the selected user.
		/// </summary>
		public ComboBox InputText
		{
			get { return inputText; }
		}

		/// <summary>
		/// Button for designed.
		/// </summary>
		protected Button OkButton
		{
			// Protected so that derived forms can enable or disable OK.
			get { return okButton; }
		}
	}
}
