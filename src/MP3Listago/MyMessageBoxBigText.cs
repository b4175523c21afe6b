/*
 * Shows a caller-supplied long message and window title in a large dialog that fades in from
 * transparent when it opens. The Close button closes it, and that button's DialogResult of OK
 * becomes the dialog's result.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using MP3LisTaGo.Resources;

namespace MP3LisTaGo
{
	class MyMessageBoxBigText : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Button buttonClose;
		private Label labelMessage;

		private string _title;
		private string _msg;
		private Timer TimerFadein;
		private Timer TimerHalfFadeout;

		bool timerRunning = false;

		/// <summary>
		/// components owns both timers, so they are disposed with the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void SetDialogTextFields()
		{
			buttonClose.Text = AppStrings.MsgBoxButtonClose;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MyMessageBoxBigText ) );
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelMessage = new System.Windows.Forms.Label();
			this.TimerFadein = new System.Windows.Forms.Timer( this.components );
			this.TimerHalfFadeout = new System.Windows.Forms.Timer( this.components );
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.BackgroundImage = global::MP3LisTaGo.Properties.Resources.Button1;
			this.buttonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.buttonClose.FlatAppearance.BorderSize = 0;
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonClose.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.buttonClose.ForeColor = System.Drawing.Color.Black;
			this.buttonClose.Location = new System.Drawing.Point( 306, 540 );
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size( 75, 31 );
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "&Close";
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler( this.buttonClose_Click );
			// 
			// labelMessage
			// 
			this.labelMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelMessage.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelMessage.ForeColor = System.Drawing.Color.White;
			this.labelMessage.Location = new System.Drawing.Point( 28, 14 );
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size( 636, 514 );
			this.labelMessage.TabIndex = 36;
			// 
			// TimerFadein
			// 
			this.TimerFadein.Interval = 10;
			this.TimerFadein.Tick += new System.EventHandler( this.TimerFadein_Tick );
			// 
			// TimerHalfFadeout
			// 
			this.TimerHalfFadeout.Interval = 10;
			this.TimerHalfFadeout.Tick += new System.EventHandler( this.timerHalfFadeOut_Tick );
			// 
			// MyMessageBoxBigText
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.DimGray;
			this.BackgroundImage = global::MP3LisTaGo.Properties.Resources.MainForm1;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size( 692, 583 );
			this.Controls.Add( this.labelMessage );
			this.Controls.Add( this.buttonClose );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "MyMessageBoxBigText";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About MP3 LisTaGo";
			this.ResumeLayout( false );
		}

		public MyMessageBoxBigText( string msg, string title )
		{
			// The controls must exist before SetControls fills the message label and the title.
			InitializeComponent();

			Opacity = 0;

			_msg = msg;
			_title = title;
			SetControls();

		   	SetDialogTextFields();

			TimerFadein.Enabled = true;
		}

		private void SetControls()
		{
			labelMessage.Text = _msg;
			this.Text = _title;
		}

		private void TimerFadein_Tick( object Sender, EventArgs e )
		{
			// Each timer stops itself if the other is enabled; fade-in climbs 0.05 per 10 ms tick
			// from 0 and is set to 1 once it reaches 0.95.
			if( TimerHalfFadeout.Enabled == true )
			{
				TimerFadein.Enabled = false;// this dialog is closing, Stop !
				return;
			}
			else
			{
				timerRunning = true;
				Opacity += .05;//we increase the opacity on every tick

				if( Opacity >= 0.95 )
				{
					Opacity = 1;//we have reached full opacity so we won't need to increase opacity
					timerRunning = TimerFadein.Enabled = false;
				}
			}
		}

		private void timerHalfFadeOut_Tick( object Sender, EventArgs e )
		{
			if( TimerFadein.Enabled == true )
			{
				TimerHalfFadeout.Enabled = false;// this dialog is opening - Stop, if you have to
				return;
			}
			else
			{
				timerRunning = true;
				// From full opacity this reaches 0.5 in ten ticks and holds there.
				Opacity -= .05; //we decrease the opacity on every tick

				if( Opacity <= 0.5 )
				{
					Opacity = 0.5;//we have reached half opacity and stop the timer
					timerRunning = TimerHalfFadeout.Enabled = false;
				}
			}
		}

		private void buttonClose_Click( object sender, EventArgs e )
		{
			Close();
		}
	}
}
