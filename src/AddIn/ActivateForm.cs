/*
 * Builds a fixed-size, centred activation dialog with three label and text-box rows, then sends
 * the typed user and key to ActivationChecks.Activate. The machine id row is read-only and is
 * filled from GetMachineId when the form is built. A blank field shows a warning and keeps the
 * dialog open. Acceptance closes it with DialogResult.OK, and a refusal shows the returned reason
 * and leaves it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>Kích hoạt bản quyền: hiện mã máy, nhận tên người dùng và key, gửi máy chủ bản quyền.</summary>
    public class ActivateForm : Form
    {
        private TextBox machineIdBox, userBox, keyBox;
        private Button activateButton, closeButton;

        public ActivateForm()
        {
            Text = StringTable.ActivateTitle();
            ClientSize = new Size(460, 190);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Font = new Font(StringTable.iI(), 9.5f, FontStyle.Regular);

            // Rows sit 40 pixels apart (tops 15, 55 and 95), and AddRow drops each label 3 pixels
            // below its box so the text lines up.
            machineIdBox = AddRow(StringTable.ActivateMachineIdLabel(), 15, true);
            machineIdBox.Text = ActivationChecks.GetMachineId();
            userBox = AddRow(StringTable.ActivateUserLabel(), 55, false);
            keyBox = AddRow(StringTable.ActivateKeyLabel(), 95, false);

            activateButton = new Button { Text = StringTable.ActivateButton(), Location = new Point(230, 140), Size = new Size(110, 32) };
            activateButton.Click += OnActivateClick;
            // Its DialogResult of Cancel closes the modal dialog without a click handler. Esc does
            // the same through CancelButton.
            closeButton = new Button { Text = StringTable.iM(), Location = new Point(350, 140), Size = new Size(90, 32), DialogResult = DialogResult.Cancel };
            Controls.Add(activateButton);
            Controls.Add(closeButton);
            // Enter runs OnActivateClick. The activate button has no DialogResult, so only a
            // successful activation closes the form.
            AcceptButton = activateButton;
            CancelButton = closeButton;
        }

        private TextBox AddRow(string label, int top, bool readOnly)
        {
            Controls.Add(new Label { Text = label, Location = new Point(15, top + 3), Size = new Size(120, 22) });
            TextBox box = new TextBox { Location = new Point(140, top), Size = new Size(300, 24), ReadOnly = readOnly };
            Controls.Add(box);
            return box;
        }

        private void OnActivateClick(object sender, EventArgs e)
        {
            // Trimming makes whitespace-only entries count as empty.
            string user = userBox.Text.Trim();
            string key = keyBox.Text.Trim();
            if (user.Length == 0 || key.Length == 0)
            {
                MessageBox.Show(StringTable.ActivateEmptyField(), StringTable.TitleKeyRequired(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string message;
            // Activate stores the user and key in the registry only when validation succeeds.
            // Otherwise message carries the reason, which is appended right after the
            // LicenseInvalid text below.
            if (ActivationChecks.Activate(user, key, out message))
            {
                MessageBox.Show(StringTable.ActivateSuccess(), StringTable.TitleAddin(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBox.Show(StringTable.LicenseInvalid() + message, StringTable.TitleInvalidLicense(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
