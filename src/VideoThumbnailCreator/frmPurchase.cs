/*
 * Builds a small fixed dialog in code that tells the user the licence state. A trial ends at its
 * start date plus a day count read through StringLookup and LocalizedText. While at least one day
 * remains, the dialog shows the count and adds Continue; otherwise it keeps the expired text with
 * Exit alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing;

namespace VideoThumbnailCreator
{
    public enum DisplayMessageType1 { License_Expired, License_N_Days_Remaining }

    /// <summary>
    /// Says that the licence has expired, or how many trial days remain. Continue is offered
    /// only while a trial day remains; btnExitVisible is true when Exit is the only choice.
    /// </summary>
    public class frmPurchase : CustomForm
    {
        public bool btnExitVisible = true;

        public frmPurchase(DisplayMessageType1 type, string startDate, string endDate)
        {
            string text = LocalizedText.Translate("The licence has expired.");
            if (type == DisplayMessageType1.License_N_Days_Remaining)
            {
                DateTime trialEnd = LicenseManager.ParseTimestamp(startDate).AddDays(int.Parse(LocalizedText.Translate(StringLookup.Get(19569))));
                // Part days count as whole days: 1.2 days left shows 2 and 0.3 shows 1. A past end
                // gives 0 or less and keeps the expired text.
                int daysRemaining = (int)Math.Ceiling((trialEnd - DateTime.Now).TotalDays);
                if (daysRemaining > 0)
                {
                    text = string.Format(LocalizedText.Translate("{0} trial days remain."), daysRemaining);
                    btnExitVisible = false;
                }
            }

            Text = Messages.ApplicationName;
            ClientSize = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(336, 50) });

            Button btnExit = new Button { Text = LocalizedText.Translate("Exit"), Location = new Point(273, 72) };
            // Exit ends the whole process, not just this dialog.
            btnExit.Click += delegate { Environment.Exit(0); };
            Controls.Add(btnExit);
            if (!btnExitVisible)
            {
                // Its OK result closes the dialog when it is shown modally, and AcceptButton lets
                // Enter press it.
                Button btnContinue = new Button { Text = LocalizedText.Translate("Continue"), Location = new Point(192, 72), DialogResult = DialogResult.OK };
                Controls.Add(btnContinue);
                AcceptButton = btnContinue;
            }
        }
    }
}
