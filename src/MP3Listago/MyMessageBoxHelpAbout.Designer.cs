using System;
using System.Windows.Forms;

namespace MP3LisTaGo
{
    partial class MyMessageBoxHelpAbout
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.LinkLabel linkLabelUltraID3;
        private System.Windows.Forms.Label labelUltra1;
        private System.Windows.Forms.Label labelUltra2;
        private System.Windows.Forms.Label labelUltra3;
        private System.Windows.Forms.LinkLabel linkLabelUltraID32;
        private System.Windows.Forms.Label labelUltra4;
        private System.Windows.Forms.Timer TimerFadein;
        private System.Windows.Forms.Timer TimerHalfFadeout;
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyMessageBoxHelpAbout));
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.linkLabelUltraID3 = new System.Windows.Forms.LinkLabel();
            this.labelUltra1 = new System.Windows.Forms.Label();
            this.labelUltra2 = new System.Windows.Forms.Label();
            this.labelUltra3 = new System.Windows.Forms.Label();
            this.linkLabelUltraID32 = new System.Windows.Forms.LinkLabel();
            this.labelUltra4 = new System.Windows.Forms.Label();
            this.TimerFadein = new System.Windows.Forms.Timer(this.components);
            this.TimerHalfFadeout = new System.Windows.Forms.Timer(this.components); 
            this.SuspendLayout();
            
            //
            // buttonClose
            //
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImage = global::MP3LisTaGo.Properties.Resources.Button1;
            this.buttonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonClose.Cursor = Cursors.Hand;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.Location = new System.Drawing.Point(170, 151);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 31);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // labelMessage
            //
            this.labelMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.Color.White;
            this.labelMessage.Location = new System.Drawing.Point(138, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(182, 74);
            this.labelMessage.TabIndex = 36;
            this.labelMessage.Text = "MP3 LisTaGo\nVersion: 1.0\nCopyright © 2010 Jordan Reed\nAll rights reserved.";
            //
            // linkLabelUltraID3
            //
            this.linkLabelUltraID3.ActiveLinkColor = System.Drawing.Color.White;
            this.linkLabelUltraID3.AutoSize = true;
            this.linkLabelUltraID3.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelUltraID3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelUltraID3.LinkColor = System.Drawing.Color.Gold;
            this.linkLabelUltraID3.Location = new System.Drawing.Point(171, 100);
            this.linkLabelUltraID3.Name = "linkLabelUltraID3";
            this.linkLabelUltraID3.Size = new System.Drawing.Size(69, 15);
            this.linkLabelUltraID3.TabIndex = 69;
            this.linkLabelUltraID3.TabStop = true;
            this.linkLabelUltraID3.Text = "UltraID3Lib";
            this.linkLabelUltraID3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUltraID3_LinkClicked);
            //
            // labelUltra1
            //
            this.labelUltra1.BackColor = System.Drawing.Color.Transparent;
            this.labelUltra1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUltra1.ForeColor = System.Drawing.Color.White;
            this.labelUltra1.Location = new System.Drawing.Point(60, 99);
            this.labelUltra1.Name = "labelUltra1";
            this.labelUltra1.Size = new System.Drawing.Size(111, 16);
            this.labelUltra1.TabIndex = 70;
            this.labelUltra1.Text = "MP3 LisTaGo uses";
            //
            // labelUltra2
            //
            this.labelUltra2.BackColor = System.Drawing.Color.Transparent;
            this.labelUltra2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUltra2.ForeColor = System.Drawing.Color.White;
            this.labelUltra2.Location = new System.Drawing.Point(237, 99);
            this.labelUltra2.Name = "labelUltra2";
            this.labelUltra2.Size = new System.Drawing.Size(138, 17);
            this.labelUltra2.TabIndex = 71;
            this.labelUltra2.Text = ", an MP3 ID3 Tag Editor and MPEG Info Reader Library";
            //
            // labelUltra3
            //
            this.labelUltra3.BackColor = System.Drawing.Color.Transparent;
            this.labelUltra3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUltra3.ForeColor = System.Drawing.Color.White;
            this.labelUltra3.Location = new System.Drawing.Point(22, 118);
            this.labelUltra3.Name = "labelUltra3";
            this.labelUltra3.Size = new System.Drawing.Size(128, 15);
            this.labelUltra3.TabIndex = 72;
            this.labelUltra3.Text = "Copyright 2002 - 2010";
            //
            // linkLabelUltraID32
            //
            this.linkLabelUltraID32.ActiveLinkColor = System.Drawing.Color.White;
            this.linkLabelUltraID32.AutoSize = true;
            this.linkLabelUltraID32.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelUltraID32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelUltraID32.LinkColor = System.Drawing.Color.Gold;
            this.linkLabelUltraID32.Location = new System.Drawing.Point(148, 117);
            this.linkLabelUltraID32.Name = "linkLabelUltraID32";
            this.linkLabelUltraID32.Size = new System.Drawing.Size(139, 15);
            this.linkLabelUltraID32.TabIndex = 73;
            this.linkLabelUltraID32.TabStop = true;
            this.linkLabelUltraID32.Text = "Hundred Miles Software";
            this.linkLabelUltraID32.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUltraID32_LinkClicked);
            //
            // labelUltra4
            //
            this.labelUltra4.BackColor = System.Drawing.Color.Transparent;
            this.labelUltra4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUltra4.ForeColor = System.Drawing.Color.White;
            this.labelUltra4.Location = new System.Drawing.Point(285, 118);
            this.labelUltra4.Name = "labelUltra4";
            this.labelUltra4.Size = new System.Drawing.Size(119, 20);
            this.labelUltra4.TabIndex = 74;
            this.labelUltra4.Text = "(Sam Porter)";
            //
            // TimerFadein
            //
            this.TimerFadein.Interval = 10;
            this.TimerFadein.Tick += new System.EventHandler(this.TimerFadein_Tick);
            //
            // TimerHalfFadeout
            //
            this.TimerHalfFadeout.Interval = 10;
            this.TimerHalfFadeout.Tick += new System.EventHandler(this.timerHalfFadeOut_Tick);            
            //
            // MyMessageBoxHelpAbout
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BackgroundImage = global::MP3LisTaGo.Properties.Resources.MainForm1;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(423, 194);
            this.Controls.Add(this.labelUltra4);
            this.Controls.Add(this.linkLabelUltraID32);
            this.Controls.Add(this.labelUltra3);
            this.Controls.Add(this.labelUltra2);
            this.Controls.Add(this.labelUltra1);
            this.Controls.Add(this.linkLabelUltraID3);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonClose);            
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MyMessageBoxHelpAbout";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About MP3 LisTaGo";
            this.ResumeLayout(false);
            this.PerformLayout();            
        }
        
        #endregion
    }
}
