/*
 * An About dialog that fades itself in on opening and can fade to half opacity, with two links
 * that open websites in the default browser. The constructor lays out the designer controls, sets
 * opacity to zero, replaces the button and title text with resource strings and starts the fade-in
 * timer. Each timer tick moves opacity by 0.05, and while the other timer is enabled a tick only
 * stops its own timer.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using MP3LisTaGo.Resources;

namespace MP3LisTaGo
{
    partial class MyMessageBoxHelpAbout : Form
    {
        private Boolean timerRunning = false;
        
        public MyMessageBoxHelpAbout()
        {
            InitializeComponent();
            // Starting fully transparent lets the fade-in timer raise opacity from 0.
            Opacity = 0.0;
            SetDialogTextFields();
            TimerFadein.Enabled = true;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkLabelUltraID3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String link = @"http://www.UltraID3Lib.com";
            try
            {
                // Any exception from launching the URL is logged and reported to the user, and the
                // dialog stays open.
                Process.Start(link);
            }
            catch (Exception ex)
            {
                ErrorLogging.WriteToLog(ex);
                MessageHandler.ShowMessage(AppStrings.ErrorUnableToLaunchDefaultBrowser, AppStrings.TitleUnableToLaunchDefaultBrowser);
            }
        }

        private void linkLabelUltraID32_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String link = @"http://www.HundredMilesSoftware.com";
            try
            {
                Process.Start(link);
            }
            catch (Exception ex)
            {
                ErrorLogging.WriteToLog(ex);
                MessageHandler.ShowMessage(AppStrings.ErrorUnableToLaunchDefaultBrowser, AppStrings.TitleUnableToLaunchDefaultBrowser);
            }
        }
        
        private void TimerFadein_Tick(object sender, EventArgs e)
        {
            if (TimerHalfFadeout.Enabled)
            {
                TimerFadein.Enabled = false;                
                return;
            }
            else
                timerRunning = true;

            // At a 10 ms interval, 0.05 per tick reaches the 0.95 cutoff after about 19 ticks;
            // snapping to 1.00 means the fade ends fully opaque instead of one step short.
            Opacity += 0.05;
            if (Opacity >= 0.95)
            {
                Opacity = 1.00;                
                timerRunning = TimerFadein.Enabled = false;                
            }
        }

        private void timerHalfFadeOut_Tick(object sender, EventArgs e)
        {
            if (TimerFadein.Enabled)
            {
                TimerHalfFadeout.Enabled = false;                
                return;
            }
            else
                timerRunning = true;

            // From full opacity, ten 0.05 steps reach the 0.50 floor; clamping keeps
            // floating-point error from leaving the form just below half.
            Opacity -= 0.05;
            if (Opacity <= 0.50)
            {
                Opacity = 0.50;                
                timerRunning = TimerHalfFadeout.Enabled = false;                
            }    
        }                                            
    }      
    
    partial class MyMessageBoxHelpAbout
    {                
        private void SetDialogTextFields()
        {
            buttonClose.Text = AppStrings.MsgBoxButtonClose;
            this.Text = AppStrings.MsgBoxClose_DialogTitle;  
        }       
    }
}
