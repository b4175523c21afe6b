/*
 * Lets the user change the default song source folder and the burn media type of the current
 * project, then rewrites the whole projects file. The constructor loads the project's values into
 * the controls and caches the project's current size. The radio handlers use that size to refuse
 * or redirect media choices that would not fit. Save writes every project back, using the edited
 * values for the one whose name matches. Only then does it update the in-memory project and report
 * OK to the main form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using MP3LisTaGo.Resources;

namespace MP3LisTaGo
{
	class EditProjectForm : Form
	{
		private MainForm _mainForm;
		private DataModel _dataModel;
		private Controller _controller;
		private List<CDProject> _projectList;
		/// <summary>
		/// Size returned by the controller and cached once in SetDefaults; the media radio handlers
		/// compare it against 700 and 4300.
		/// </summary>
		private long _currentProjectCDSize;
		/// <summary>
		/// Root folder of the matched project, captured during Save so it can be copied back to the
		/// current project after the write.
		/// </summary>
		private string _rootFolder;
		/// <summary>
		/// Keeps the switch-to-other-drive warning to one showing per dialog instance.
		/// </summary>
		private bool _otherWarningShown;

		bool timerRunning = false;

		private System.ComponentModel.IContainer components = null;
		private Label labelProject;
		private Label labelProjectName;
		private Button buttonBrowseSource;
		private Label labelChooseSource;
		private Label labelMediaType;
		private RadioButton radioButtonDVD;
		private RadioButton radioButtonCD;
		private Button buttonSave;
		private Button buttonCancel;
		private Timer TimerFadein;
		private Timer TimerHalfFadeout;
		private ToolTip toolTip;
		private Label labelSourceFolder;
		private RadioButton radioButtonOther;

		public EditProjectForm( MainForm mainForm, DataModel dataModel, Controller controller )
		{
			InitializeComponent();

			// Starts fully transparent; TimerFadein raises it to full opacity.
			Opacity = 0;

			SetDialogTextFields();

			_dataModel = dataModel;
			_projectList = _dataModel.ProjectList;
			_controller = controller;
			_mainForm = mainForm;
			// Stays 0 while SetDefaults checks the radio buttons, so their CheckedChanged handlers
			// find no size problem and show no message during loading.
			_currentProjectCDSize = 0;
			_otherWarningShown = false;

			// Needs _dataModel and _controller, so it runs after they are assigned.
			SetDefaults();

			TimerFadein.Enabled = true;
		}

		private void SetDefaults()
		{
			labelProjectName.Text = _dataModel.CurrentProject.Name;
			// The media type is matched case-insensitively; a value matching none of the three
			// leaves the radio buttons as they were.
			if( string.Compare( _dataModel.CurrentProject.MediaType.ToUpper(), "CD" ) == 0 )
			{
				radioButtonCD.Checked = true;
				radioButtonDVD.Checked = false;
				radioButtonOther.Checked = false;
			}
			else if( string.Compare( _dataModel.CurrentProject.MediaType.ToUpper(), "DVD" ) == 0 )
			{
				radioButtonDVD.Checked = true;
				radioButtonCD.Checked = false;
				radioButtonOther.Checked = false;
			}
			else if( string.Compare( _dataModel.CurrentProject.MediaType.ToUpper(), "OTHER DISK DRIVE" ) == 0 )
			{
				radioButtonOther.Checked = true;
				radioButtonCD.Checked = false;
				radioButtonDVD.Checked = false;
			}
			labelSourceFolder.Text = _dataModel.CurrentProject.SourceFolder;
			// Computed last, after the radio buttons are set, so the size checks apply only to
			// later user changes.
			_currentProjectCDSize = _controller.GetCurrentCDSize( _dataModel.CurrentProject.RootFolder, 0 );
		}

		private void buttonBrowseSource_Click( object sender, EventArgs ea )
		{
			// The chosen path is only shown in the label; nothing is stored until Save.
			using( FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog() )
			{
				folderBrowserDialog.Description = AppStrings.ChooseDefaultSourceFolderMessage;
				if( folderBrowserDialog.ShowDialog() == DialogResult.OK )
				{
					if( string.IsNullOrEmpty( folderBrowserDialog.SelectedPath ) )
					{
						MessageHandler.ShowMessage( AppStrings.ErrorDidNotChooseDefaultSongFolder,
													AppStrings.TitleErrorSavingProject );
						return;
					}
					if( folderBrowserDialog.SelectedPath.IndexOfAny( new char[] { '/', ';', '*', '?', '\"', '<', '>', '|' } ) != -1 )
					{
						MessageHandler.ShowMessage( AppStrings.ErrorInvalidChars,
						                            AppStrings.TitleErrorSavingProject );
						return;
					}
					// Case-insensitive prefix test: with ProjectsFolder C:\Projects, a choice of
					// C:\projects\Rock is refused, keeping the source outside the projects area.
					if( CPath.GetPathAsFolder( folderBrowserDialog.SelectedPath ).ToLower().StartsWith( CPath.GetPathAsFolder( _dataModel.ProjectsFolder ).ToLower() ) )
					{
						MessageHandler.ShowMessage( AppStrings.ErrorSourceFolderWithinProject,
													AppStrings.TitleErrorSavingProject );
						return;
					}
					labelSourceFolder.Text = folderBrowserDialog.SelectedPath;
				}
			}
		}

		private void radioButtonCD_CheckedChanged( object sender, EventArgs ea )
		{
			// Example: a size of 1000 lies between 700 and 4300, so CD is refused and DVD is
			// checked instead; 5000 exceeds 4300, so Other is checked without a message. Checking
			// another button unchecks CD and fires this handler again with Checked false, which
			// does nothing.
			if( radioButtonCD.Checked == true )
			{
				if( ( _currentProjectCDSize > ( 700 )) && ( _currentProjectCDSize < ( 700 * 6 ) + 100 ) )	// between 701 MB and 4300 MB
				{
					MessageHandler.ShowMessage( AppStrings.ErrorCantChangeCDType, AppStrings.TitleErrorSavingProject );
					radioButtonDVD.Checked = true;
					return;
				}
				if( _currentProjectCDSize > ( 700 * 6 ) + 100 )			// larger than 4300 MB
				{
					radioButtonOther.Checked = true;
				}
			}
		}

		private void radioButtonDVD_CheckedChanged( object sender, EventArgs ea )
		{
			if( radioButtonDVD.Checked == true )
			{
				// Only sizes above 4300 are refused here, and they are moved to Other with a
				// message.
				if( _currentProjectCDSize > ( 700 * 6 ) + 100 )			// larger than 4300 MB
				{
					MessageHandler.ShowMessage( AppStrings.ErrorCantChangeCDType, AppStrings.TitleErrorSavingProject );
					radioButtonOther.Checked = true;
				}
			}
		}

		private void buttonSave_Click( object sender, EventArgs ea )
		{
			// Rebuilds the whole projects file in memory, in list order: a [name] header followed
			// by RootFolder, SourceFolder and MediaType lines for each project.
			List<string> contentList = new List<string>();
			foreach( CDProject project in _projectList )
			{
				// The project whose name matches the dialog's label, ignoring case, gets the
				// edited source folder and media type; its root folder is kept.
				if( string.Compare( labelProjectName.Text.ToUpper(), project.Name.ToUpper() ) != 0 )
				{
					contentList.Add( "[" + project.Name + "]" );
					contentList.Add( "RootFolder=" + project.RootFolder );
					contentList.Add( "SourceFolder=" + project.SourceFolder );
					contentList.Add( "MediaType=" + project.MediaType );
				}
				else
				{
					contentList.Add( "[" + labelProjectName.Text + "]" );
					contentList.Add( "RootFolder=" + project.RootFolder );
					_rootFolder = project.RootFolder;
					contentList.Add( "SourceFolder=" + labelSourceFolder.Text );
					if( radioButtonCD.Checked == true )
					{
						contentList.Add( "MediaType=CD" );
					}
					else if( radioButtonDVD.Checked == true )
					{
						contentList.Add( "MediaType=DVD" );
					}
					else if( radioButtonOther.Checked == true )
					{
						contentList.Add( "MediaType=Other Disk Drive" );
					}
				}
			}

			try
			{
				// The old file is deleted first, so the appending writer starts from an empty
				// file.
				if( File.Exists( _dataModel.ProjectsFile ) )
				{
					File.Delete( _dataModel.ProjectsFile );
				}
				TextWriter textWriter = new StreamWriter( _dataModel.ProjectsFile, true );
				foreach( string str in contentList )
				{
					textWriter.WriteLine( str );
				}
				textWriter.Close();
			}
			catch( Exception e )
			{
				// On failure the cancel path runs, so the main form gets Cancel and the in-memory
				// project stays unchanged.
				ErrorLogging.WriteToLog( e );
				MessageHandler.ShowMessage( AppStrings.ErrorProblemWritingProjectsFile,
												AppStrings.TitleErrorSavingProject );
				buttonCancel_Click( this, new EventArgs() );
				return;
			}

			// The in-memory project is updated only after the file was written, keeping the two in
			// step.
			_dataModel.CurrentProject.Name = labelProjectName.Text;
			_dataModel.CurrentProject.RootFolder = _rootFolder;
			_dataModel.CurrentProject.SourceFolder = labelSourceFolder.Text;
			if( radioButtonCD.Checked == true )
			{
				_dataModel.CurrentProject.MediaType = "CD";
			}
			else if( radioButtonDVD.Checked == true )
			{
				_dataModel.CurrentProject.MediaType = "DVD";
			}
			else if( radioButtonOther.Checked == true )
			{
				_dataModel.CurrentProject.MediaType = "Other Disk Drive";
			}

			// Hands the outcome to the main form before the dialog closes.
			_mainForm.DialogResults = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click( object sender, EventArgs ea )
		{
			_mainForm.DialogResults = DialogResult.Cancel;
			Close();
		}
		private void radioButtonOther_Click(object sender, EventArgs e)
		{
			if( _otherWarningShown == false )
			{
				MessageHandler.ShowMessage( AppStrings.ErrorMediaChangeToOther,
				                           AppStrings.TitleMediaChangeToOther );
				_otherWarningShown = true;
			}
		}

		private void TimerFadein_Tick( object Sender, EventArgs e )
		{
			// Each timer stops itself when the other is enabled, so fade-in and half fade-out
			// don't both adjust Opacity at once.
			if( TimerHalfFadeout.Enabled == true )
			{
				TimerFadein.Enabled = false;// this dialog is closing, Stop !
				return;
			}
			else
			{
				timerRunning = true;
				// At 10 ms per tick, opacity climbs from 0 to 0.95 in about 19 ticks and is then
				// set to 1.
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
				// From full opacity this takes ten ticks to reach 0.5, where the timer stops.
				Opacity -= .05; //we decrease the opacity on every tick

				if( Opacity <= 0.5 )
				{
					Opacity = 0.5;//we have reached half opacity and stop the timer
					timerRunning = TimerHalfFadeout.Enabled = false;
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			// components owns the tooltip and both timers, so they are disposed with the form.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		void SetDialogTextFields()
		{
			// Replaces the designer's text and tooltips with AppStrings values; it needs the
			// controls, so it runs after InitializeComponent.
			labelProject.Text = AppStrings.FrmEdPr_labelProject;

			buttonBrowseSource.Text = AppStrings.FrmEdPr_buttonBrowseSource;
			toolTip.SetToolTip( this.buttonBrowseSource, AppStrings.FrmEdPr_buttonBrowseSourceTT );
			labelChooseSource.Text = AppStrings.FrmEdPr_labelChooseSource;
			labelMediaType.Text = AppStrings.FrmEdPr_labelMediaType;
			radioButtonDVD.Text = AppStrings.FrmEdPr_radioButtonDVD;
			radioButtonCD.Text = AppStrings.FrmEdPr_radioButtonCD;
			radioButtonOther.Text = AppStrings.FrmEdPr_radioButtonOther;

			buttonSave.Text = AppStrings.FrmEdPr_buttonSave;
			toolTip.SetToolTip( this.buttonSave, AppStrings.FrmEdPr_buttonSaveTT );
			buttonCancel.Text = AppStrings.FrmEdPr_buttonCancel;
			toolTip.SetToolTip( this.buttonCancel, AppStrings.FrmEdPr_buttonCancelTT );

			labelSourceFolder.TextAlign = ContentAlignment.TopCenter;

			this.Text = AppStrings.FrmEdPr_DialogTitle;
		}

		/// <summary>
		/// Designer layout: CD and DVD are wired to CheckedChanged, while Other is wired to Click;
		/// both timers tick every 10 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( EditProjectForm ) );
			this.labelProject = new System.Windows.Forms.Label();
			this.labelProjectName = new System.Windows.Forms.Label();
			this.buttonBrowseSource = new System.Windows.Forms.Button();
			this.labelChooseSource = new System.Windows.Forms.Label();
			this.labelMediaType = new System.Windows.Forms.Label();
			this.radioButtonDVD = new System.Windows.Forms.RadioButton();
			this.radioButtonCD = new System.Windows.Forms.RadioButton();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.labelSourceFolder = new System.Windows.Forms.Label();
			this.radioButtonOther = new System.Windows.Forms.RadioButton();
			this.TimerFadein = new System.Windows.Forms.Timer( this.components );
			this.TimerHalfFadeout = new System.Windows.Forms.Timer( this.components );
			this.SuspendLayout();
			// 
			// labelProject
			// 
			this.labelProject.AutoSize = true;
			this.labelProject.BackColor = System.Drawing.Color.Transparent;
			this.labelProject.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelProject.ForeColor = System.Drawing.Color.White;
			this.labelProject.Location = new System.Drawing.Point( 148, 25 );
			this.labelProject.Name = "labelProject";
			this.labelProject.Size = new System.Drawing.Size( 60, 15 );
			this.labelProject.TabIndex = 31;
			this.labelProject.Text = "Project :";
			// 
			// labelProjectName
			// 
			this.labelProjectName.AutoSize = true;
			this.labelProjectName.BackColor = System.Drawing.Color.Transparent;
			this.labelProjectName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelProjectName.ForeColor = System.Drawing.Color.White;
			this.labelProjectName.Location = new System.Drawing.Point( 214, 25 );
			this.labelProjectName.Name = "labelProjectName";
			this.labelProjectName.Size = new System.Drawing.Size( 90, 15 );
			this.labelProjectName.TabIndex = 32;
			this.labelProjectName.Text = "ProjectName";
			// 
			// buttonBrowseSource
			// 
			this.buttonBrowseSource.BackColor = System.Drawing.Color.DarkRed;
			this.buttonBrowseSource.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "buttonBrowseSource.BackgroundImage" ) ) );
			this.buttonBrowseSource.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonBrowseSource.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonBrowseSource.FlatAppearance.BorderSize = 0;
			this.buttonBrowseSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBrowseSource.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.buttonBrowseSource.ForeColor = System.Drawing.Color.Black;
			this.buttonBrowseSource.Location = new System.Drawing.Point( 194, 104 );
			this.buttonBrowseSource.Name = "buttonBrowseSource";
			this.buttonBrowseSource.Size = new System.Drawing.Size( 75, 31 );
			this.buttonBrowseSource.TabIndex = 0;
			this.buttonBrowseSource.Text = "&Browse";
			this.toolTip.SetToolTip( this.buttonBrowseSource, "Click to change the default folder that holds the songs you want to add to the pr" +
					"oject" );
			this.buttonBrowseSource.UseVisualStyleBackColor = false;
			this.buttonBrowseSource.Click += new System.EventHandler( this.buttonBrowseSource_Click );
			// 
			// labelChooseSource
			// 
			this.labelChooseSource.BackColor = System.Drawing.Color.Transparent;
			this.labelChooseSource.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelChooseSource.ForeColor = System.Drawing.Color.White;
			this.labelChooseSource.Location = new System.Drawing.Point( 110, 66 );
			this.labelChooseSource.Name = "labelChooseSource";
			this.labelChooseSource.Size = new System.Drawing.Size( 250, 35 );
			this.labelChooseSource.TabIndex = 37;
			this.labelChooseSource.Text = "Change the default folder that usually stores the songs that you would add" +
				" to a project:";
			// 
			// labelMediaType
			// 
			this.labelMediaType.BackColor = System.Drawing.Color.Transparent;
			this.labelMediaType.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelMediaType.ForeColor = System.Drawing.Color.White;
			this.labelMediaType.Location = new System.Drawing.Point( 115, 183 );
			this.labelMediaType.Name = "labelMediaType";
			this.labelMediaType.Size = new System.Drawing.Size( 250, 34 );
			this.labelMediaType.TabIndex = 36;
			this.labelMediaType.Text = "Change the type of media on which you plan to burn this collection of songs" +
				" :";
			// 
			// radioButtonDVD
			// 
			this.radioButtonDVD.AutoSize = true;
			this.radioButtonDVD.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonDVD.ForeColor = System.Drawing.Color.White;
			this.radioButtonDVD.Location = new System.Drawing.Point( 172, 248 );
			this.radioButtonDVD.Name = "radioButtonDVD";
			this.radioButtonDVD.Size = new System.Drawing.Size( 132, 17 );
			this.radioButtonDVD.TabIndex = 2;
			this.radioButtonDVD.TabStop = true;
			this.radioButtonDVD.Text = "&DVD (limit to 4300 MB)";
			this.radioButtonDVD.UseVisualStyleBackColor = false;
			this.radioButtonDVD.CheckedChanged += new System.EventHandler( this.radioButtonDVD_CheckedChanged );
			// 
			// radioButtonCD
			// 
			this.radioButtonCD.AutoSize = true;
			this.radioButtonCD.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonCD.ForeColor = System.Drawing.Color.White;
			this.radioButtonCD.Location = new System.Drawing.Point( 172, 225 );
			this.radioButtonCD.Name = "radioButtonCD";
			this.radioButtonCD.Size = new System.Drawing.Size( 118, 17 );
			this.radioButtonCD.TabIndex = 1;
			this.radioButtonCD.TabStop = true;
			this.radioButtonCD.Text = "&CD (limit to 700 MB)";
			this.radioButtonCD.UseVisualStyleBackColor = false;
			this.radioButtonCD.CheckedChanged += new System.EventHandler( this.radioButtonCD_CheckedChanged );
			// 
			// buttonSave
			// 
			this.buttonSave.BackColor = System.Drawing.Color.DarkRed;
			this.buttonSave.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "buttonSave.BackgroundImage" ) ) );
			this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSave.FlatAppearance.BorderSize = 0;
			this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSave.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.buttonSave.ForeColor = System.Drawing.Color.Black;
			this.buttonSave.Location = new System.Drawing.Point( 141, 306 );
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size( 75, 31 );
			this.buttonSave.TabIndex = 4;
			this.buttonSave.Text = "&Save";
			this.toolTip.SetToolTip( this.buttonSave, "Click to save the changes to the project and continue" );
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler( this.buttonSave_Click );
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.DarkRed;
			this.buttonCancel.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "buttonCancel.BackgroundImage" ) ) );
			this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonCancel.FlatAppearance.BorderSize = 0;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCancel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.buttonCancel.ForeColor = System.Drawing.Color.Black;
			this.buttonCancel.Location = new System.Drawing.Point( 243, 306 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 75, 31 );
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "C&ancel";
			this.toolTip.SetToolTip( this.buttonCancel, "Click to cancel and continue without saving the changes to the project" );
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
			// 
			// labelSourceFolder
			// 
			this.labelSourceFolder.AutoEllipsis = true;
			this.labelSourceFolder.BackColor = System.Drawing.Color.Transparent;
			this.labelSourceFolder.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelSourceFolder.ForeColor = System.Drawing.Color.Gold;
			this.labelSourceFolder.Location = new System.Drawing.Point( 53, 142 );
			this.labelSourceFolder.Name = "labelSourceFolder";
			this.labelSourceFolder.Size = new System.Drawing.Size( 358, 19 );
			this.labelSourceFolder.TabIndex = 67;
			this.labelSourceFolder.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// radioButtonOther
			// 
			this.radioButtonOther.AutoSize = true;
			this.radioButtonOther.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonOther.ForeColor = System.Drawing.Color.White;
			this.radioButtonOther.Location = new System.Drawing.Point( 172, 271 );
			this.radioButtonOther.Name = "radioButtonOther";
			this.radioButtonOther.Size = new System.Drawing.Size( 120, 17 );
			this.radioButtonOther.TabIndex = 3;
			this.radioButtonOther.TabStop = true;
			this.radioButtonOther.Text = "&Other Drive (no limit)";
			this.radioButtonOther.UseVisualStyleBackColor = false;
			this.radioButtonOther.Click += new System.EventHandler( this.radioButtonOther_Click );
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
			// EditProjectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = global::MP3LisTaGo.Properties.Resources.MainForm1;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size( 477, 355 );
			this.Controls.Add( this.radioButtonOther );
			this.Controls.Add( this.labelSourceFolder );
			this.Controls.Add( this.buttonCancel );
			this.Controls.Add( this.buttonSave );
			this.Controls.Add( this.buttonBrowseSource );
			this.Controls.Add( this.labelChooseSource );
			this.Controls.Add( this.labelMediaType );
			this.Controls.Add( this.radioButtonDVD );
			this.Controls.Add( this.radioButtonCD );
			this.Controls.Add( this.labelProjectName );
			this.Controls.Add( this.labelProject );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "EditProjectForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Project";
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
