/*
 * Asks whether to drop every URL query parameter or only the named ones. The constructor checks
 * exactly one radio button from its flag, and the caller reads the public radio button and text
 * box after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace sSitemapEditor
{
	/// <summary>URLクエリパラメータの除外を指定するダイアログ</summary>
	public class ExcludeQueryDialog : Form
	{
		private IContainer components = null;

		/// <summary>すべてのクエリパラメータを除外する</summary>
		public RadioButton allRadioButton;

		/// <summary>除外するクエリパラメータ名</summary>
		public TextBox parametersTextBox;

		private RadioButton parametersRadioButton;
		private Label parametersLabel;
		private Button okButton;
		private Button cancelButton;

		/// <param name="all">すべてのクエリパラメータを除外するかどうかを指定する</param>
		/// <param name="parameters">除外するクエリパラメータ名を指定する</param>
		public ExcludeQueryDialog(bool all, string parameters)
		{
			InitializeComponent();
			allRadioButton.Checked = all;
			parametersRadioButton.Checked = !all;
			// The names are kept as typed; nothing here splits them on the separators the label
			// mentions.
			parametersTextBox.Text = parameters;
		}

		#region Dialogの処理

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			allRadioButton = new RadioButton();
			parametersRadioButton = new RadioButton();
			parametersTextBox = new TextBox();
			parametersLabel = new Label();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();
			// 
			// allRadioButton
			// 
			allRadioButton.AutoSize = true;
			allRadioButton.Location = new System.Drawing.Point(12, 12);
			allRadioButton.Name = "allRadioButton";
			allRadioButton.Size = new System.Drawing.Size(215, 16);
			allRadioButton.TabIndex = 0;
			allRadioButton.TabStop = true;
			allRadioButton.Text = "すべてのクエリパラメータを除外する(&A)";
			allRadioButton.UseVisualStyleBackColor = true;
			// 
			// parametersRadioButton
			// 
			parametersRadioButton.AutoSize = true;
			parametersRadioButton.Location = new System.Drawing.Point(12, 36);
			parametersRadioButton.Name = "parametersRadioButton";
			parametersRadioButton.Size = new System.Drawing.Size(203, 16);
			parametersRadioButton.TabIndex = 1;
			parametersRadioButton.TabStop = true;
			parametersRadioButton.Text = "次のクエリパラメータを除外する(&P):";
			parametersRadioButton.UseVisualStyleBackColor = true;
			// 
			// parametersTextBox
			// 
			parametersTextBox.Location = new System.Drawing.Point(30, 58);
			parametersTextBox.Name = "parametersTextBox";
			parametersTextBox.Size = new System.Drawing.Size(318, 19);
			parametersTextBox.TabIndex = 2;
			// 
			// parametersLabel
			// 
			parametersLabel.AutoSize = true;
			parametersLabel.Location = new System.Drawing.Point(28, 84);
			parametersLabel.Name = "parametersLabel";
			parametersLabel.Size = new System.Drawing.Size(275, 12);
			parametersLabel.TabIndex = 3;
			parametersLabel.Text = "パラメータ名はカンマ(,)または空白で区切ってください。";
			// 
			// okButton
			// 
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new System.Drawing.Point(192, 110);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 4;
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(273, 110);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 5;
			cancelButton.Text = "キャンセル";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// ExcludeQueryDialog
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(360, 145);
			Controls.Add(allRadioButton);
			Controls.Add(parametersRadioButton);
			Controls.Add(parametersTextBox);
			Controls.Add(parametersLabel);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ExcludeQueryDialog";
			ShowInTaskbar = false;
			Text = "URLクエリパラメータの除外";
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
	}
}
