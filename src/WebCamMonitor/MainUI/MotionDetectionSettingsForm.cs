/*
 * Runs a dialog that edits a camera's motion-detection settings while showing a live preview and
 * the current motion level. The constructor fills the controls from the camera's settings and
 * finds the camera, either the one passed in or one looked up by id. When a camera is found, it
 * subscribes to that camera's processed frame stream. Each frame is queued to the WPF control's
 * dispatcher, measured by the detector under `_syncRoot`, and compared with the trigger slider. OK
 * writes the control values back into the edited settings object; Default only reloads the
 * controls. Closing takes the same lock, unsubscribes, and disposes the stream, filter, detector,
 * tooltip and preview panel.
 */
namespace WebCamMonitor.MainUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cameras;
    using Cameras.Gdip;
    using Cameras.Settings;
    using Cameras.Settings.Ex;
    using DSUtilities.Templates;
    using FrameMotionDetector;
    using FrameProcessor;
    using ThumbnailStripControl;
    using WebCamMonitor;

    internal sealed class MotionDetectionSettingsForm : ThemedFormTemplate
    {
		#region Fields

        /// <summary>
        /// Settings passed in separately from the camera's own settings; mask areas and the preview
        /// panel read from this object, not from the one being edited.
        /// </summary>
        private readonly IMonitoringSettings _monitoringSettings;
        private IContainer components;
        private readonly IRotationSettings _rotationSettings;
        private Button btnDefault;
        private Button btnHelp;
        private Button btnCancel;
        private Button btnOK;
        /// <summary>
        /// Object that SaveSettings writes into; it is the instance read from
        /// `cameraSettings.MonitoringSettings`.
        /// </summary>
        private IMonitoringSettings _editedSettings;
        private DSUtilities.Controls.DSNumericUpDown nudSuppressInterval;
        private Label label1;
        private Label label2;
        private CheckBox chkHighlightMotionArea;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private CheckBox chkHighlightCameraBorder;
        private PictureBox picSample1;
        private PictureBox picSample2;
        private ImageToolTip _imageToolTip;
        private Label label7;
        private RalviTra.ColorComboBox cmbHighlightColor;
        private Label label8;
        private readonly IGdipCamera _camera;
        private CameraPreviewPanel previewPanel;
        private IMotionDetector _motionDetector;
        private Point _point;
        private IFrameFilter _rotationFilter;
        private Label lblMotionDetected;
        private ToolTip toolTip;
        private readonly IFrameStream _frameStream;
        /// <summary>
        /// Lock shared by UpdateMotionLevel and Form_FormClosing so detection and disposal never
        /// overlap.
        /// </summary>
        private readonly Object _syncRoot;
        private System.Windows.Forms.Integration.ElementHost elementHost;
        private WpfUserControls.MotionComparisionControl motionComparisonControl;
		#endregion Fields 

		#region Constructors

        public MotionDetectionSettingsForm(ICamera camera, ICameraSettings cameraSettings, IMonitoringSettings monitoringSettings, IRotationSettings rotationSettings)
        {
            _syncRoot = new object();
            InitializeComponent();
            _monitoringSettings = monitoringSettings;
            _rotationSettings = rotationSettings;
            MonitoringSettings = cameraSettings.MonitoringSettings;
            _motionDetector = MotionDetectorFactory.Instance.CreateMotionDetector();
            // Must follow the detector's creation, because LoadSettings ends in SetMotionTrigger,
            // which dereferences `_motionDetector` without a null check.
            LoadSettings(MonitoringSettings);
            // The cast to CameraSettingsDecor throws InvalidCastException for other settings
            // types; a lookup that finds no match leaves `_camera` null, so no preview, stream or
            // visible element host is set up.
            if (IsNull(camera))
            {
                _camera = (IGdipCamera)FindCamera(((CameraSettingsDecor)cameraSettings).Id);
            }
            else
            {
                _camera = (IGdipCamera)camera;
            }
            if (_camera != null)
            {
                _rotationFilter = FrameFilterFactory.Instance.CreateRotationFilter(_rotationSettings);
                InitializePreviewPanel();
                SubscribeCameraEvents();
                _frameStream = _camera.CreateProcessedFrameStream();
                _frameStream.NewFrameArrived += new EventHandler<NewFrameArrivedEventArgs2>(FrameStream_NewFrameArrived);
                elementHost.Visible = true;
            }
            // The slider is wired even without a camera, so trigger edits still reach the
            // detector.
            motionComparisonControl.ValueChanged += MotionComparisonControl_ValueChanged;
        }

		#endregion Constructors 

		#region Properties

        internal IMonitoringSettings MonitoringSettings
        {
            get
            {
                return _editedSettings;
            }
            private set
            {
                _editedSettings = value;
            }
        }

        /// <summary>
        /// Reported to the GC as 2^30 bytes, one GiB, around each detection call.
        /// </summary>
        private static int MemoryPressureAmount
        {
            get
            {
                return 1073741824;
            }
        }

		#endregion Properties 

		#region Delegates and Events

		private void MotionComparisonControl_ValueChanged(object sender, WpfUserControls.TrackerValueChangedEventArgs e)
		{
			SetMotionTrigger(e.NewValue);
		}

		private void UpdateMotionLevel(Image frame)
		{
			// The same lock is held by Form_FormClosing while it releases resources. A queued
			// update therefore cannot run detection while the detector is being disposed. A
			// callback that runs after closing finds _motionDetector null, disposes the frame
			// and returns 0.
			lock (_syncRoot)
			{
				motionComparisonControl.MotionLevel = DetectMotionLevel(frame);
				// Strictly greater: a level of 40 against a trigger of 40 keeps the label hidden.
				lblMotionDetected.Visible = motionComparisonControl.MotionLevel > motionComparisonControl.Value;
			}
		}
		private void SaveSettings()
		{
			// Both casts truncate, so a slider value of 37.8 is stored as 37.
			MonitoringSettings.MotionTrigger = (int)motionComparisonControl.Value;
			MonitoringSettings.IntervalToSuppressMotionDetection = TimeSpan.FromSeconds((int)nudSuppressInterval.Value);
			MonitoringSettings.EnableMotionAreaHighlighting = chkHighlightMotionArea.Checked;
			MonitoringSettings.EnableCameraBorderHighlighting = chkHighlightCameraBorder.Checked;
			// A SelectedIndex of -1 would make IndexToColor throw.
			MonitoringSettings.MotionHighlightColor = IndexToColor(cmbHighlightColor.SelectedIndex);
		}
		private void ShowHelp()
		{
			DSUtilities.ProductServices.Instance.ShowHelpGuide(StringTable.Get(71586));
		}
		/// <summary>
		/// Item order must match the indices in IndexToColor and ColorToIndex. Clearing first stops
		/// Default from adding duplicate items when it calls LoadSettings again.
		/// </summary>
		private void FillColorList()
		{
			cmbHighlightColor.Items.Clear();
			cmbHighlightColor.Items.Add(Color.Red);
			cmbHighlightColor.Items.Add(Color.Lime);
			cmbHighlightColor.Items.Add(Color.Blue);
		}
		private void SubscribeCameraEvents()
		{
			_camera.CaptureFailed += Camera_CaptureFailed;
		}
		/// <summary>
		/// Queued asynchronously to the WPF dispatcher. Unlike frame updates, ResetMotionLevel does
		/// not take `_syncRoot`.
		/// </summary>
		private void Camera_CaptureFailed(object sender, CaptureFailedEventArgs e)
		{
			motionComparisonControl.Dispatcher.BeginInvoke(new Action(ResetMotionLevel));
		}
		private void FrameStream_NewFrameArrived(object sender, NewFrameArrivedEventArgs2 e)
		{
			// Copied to a local so the queued delegate keeps this frame; DetectMotionLevel
			// disposes it later on the dispatcher thread.
			var frame = e.Frame;
			motionComparisonControl.Dispatcher.BeginInvoke(new Action(delegate
			{
				UpdateMotionLevel(frame);
			}));
		}

		#endregion Delegates and Events 

		#region Methods

		private static bool IsNull(ICamera camera)
		{
			return camera == null;
		}

		private void InitializePreviewPanel()
		{
			previewPanel.MonitoringSettings = _monitoringSettings;
			previewPanel.EnableMaskArea = IsMaskAreaEnabled();
			previewPanel.Camera = _camera;
			// Without rotation, the panel keeps the angle of 0 set in InitializeComponent.
			if (IsRotationEnabled())
			{
				previewPanel.RotationAngle = _rotationSettings.RotationAngle;
			}
		}

		private bool IsRotationEnabled()
		{
			return _rotationSettings.EnableRotation;
		}

		private bool IsMaskAreaEnabled()
		{
			return _monitoringSettings.EnableMaskArea;
		}

		private void LoadSettings(IMonitoringSettings settings)
		{
			FillColorList();
			motionComparisonControl.Value = settings.MotionTrigger;
			var seconds = (decimal)settings.IntervalToSuppressMotionDetection.TotalSeconds;
			// Out-of-range values fall back to 5 seconds: 120 exceeds the maximum of 60 and 0.5 is
			// below the minimum of 1, so both become 5.
			nudSuppressInterval.Value = seconds > nudSuppressInterval.Maximum || seconds < nudSuppressInterval.Minimum ? 5 : seconds;
			chkHighlightMotionArea.Checked = settings.EnableMotionAreaHighlighting;
			chkHighlightCameraBorder.Checked = settings.EnableCameraBorderHighlighting;
			cmbHighlightColor.SelectedIndex = ColorToIndex(settings.MotionHighlightColor);
			// Pushes the loaded trigger straight to the detector so it matches the slider even
			// before any ValueChanged arrives.
			SetMotionTrigger(settings.MotionTrigger);
		}

		private static Color IndexToColor(int index)
		{
			switch (index)
			{
				case 0:
					return Color.Red;
				case 1:
					return Color.Lime;
				case 2:
					return Color.Blue;
				default:
					throw new ArgumentOutOfRangeException(StringTable.Get(11348));
			}
		}

		/// <summary>
		/// Returns the first registered camera whose settings Id matches, or null; a camera whose
		/// settings are not CameraSettingsDecor makes the cast throw.
		/// </summary>
		private static ICamera FindCamera(int cameraId)
		{
			return CameraRegistry.GetCameras().FirstOrDefault(camera => ((CameraSettingsDecor)camera.Settings).Id == cameraId);
		}

		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Holding the lock makes a queued UpdateMotionLevel wait until disposal finishes,
			// after which it sees a null detector.
			lock (_syncRoot)
			{
				if (_camera != null)
				{
					UnsubscribeEvents();
				}
				ReleaseResources();
			}
		}

		private void UnsubscribeEvents()
		{
			_camera.CaptureFailed -= Camera_CaptureFailed;
			motionComparisonControl.ValueChanged -= MotionComparisonControl_ValueChanged;
		}

		private void Form_HelpRequested(object sender, HelpEventArgs e)
		{
			ShowHelp();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SaveSettings();
			DialogResult = DialogResult.OK;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void btnDefault_Click(object sender, EventArgs e)
		{
			LoadSettings(SettingsFactory.Instance.CreateMonitoringSettings());
		}

		private void picSample2_MouseHover(object sender, EventArgs e)
		{
			ShowImageToolTip(Properties.Resources.SampleImage2, picSample2);
		}

		private void picSample1_MouseHover(object sender, EventArgs e)
		{
			ShowImageToolTip(Properties.Resources.SampleImage1, picSample1);
		}

		private void picSample2_MouseLeave(object sender, EventArgs e)
		{
			if (_imageToolTip != null)
			{
				_imageToolTip.Close();
			}
		}

		private void ShowImageToolTip(Image image, Control anchor)
		{
			if (_imageToolTip != null)
			{
				_imageToolTip.Close();
			}
			_imageToolTip = new ImageToolTip(image, anchor);
			_imageToolTip.Show(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(MotionDetectionSettingsForm));
			btnDefault = new Button();
			label1 = new Label();
			label2 = new Label();
			chkHighlightMotionArea = new CheckBox();
			label3 = new Label();
			label4 = new Label();
			btnCancel = new Button();
			btnHelp = new Button();
			btnOK = new Button();
			label5 = new Label();
			label6 = new Label();
			chkHighlightCameraBorder = new CheckBox();
			picSample1 = new PictureBox();
			picSample2 = new PictureBox();
			label7 = new Label();
			label8 = new Label();
			previewPanel = new CameraPreviewPanel();
			lblMotionDetected = new Label();
			toolTip = new ToolTip(components);
			this.elementHost = new System.Windows.Forms.Integration.ElementHost();
			this.motionComparisonControl = new WpfUserControls.MotionComparisionControl();
			cmbHighlightColor = new RalviTra.ColorComboBox();
			nudSuppressInterval = new DSUtilities.Controls.DSNumericUpDown();
			pnlCommandArea.SuspendLayout();
			pnlControlArea.SuspendLayout();
			((ISupportInitialize)picSample1).BeginInit();
			((ISupportInitialize)picSample2).BeginInit();
			((ISupportInitialize)nudSuppressInterval).BeginInit();
			SuspendLayout();

			resources.ApplyResources(lblHeading, StringTable.Get(2460));
			lblHeading.ImageKey = DesignerStrings.Default();
			toolTip.SetToolTip(lblHeading, DesignerStrings.Default());

			resources.ApplyResources(pnlCommandArea, StringTable.Get(2150));
			pnlCommandArea.Controls.Add(btnHelp);
			pnlCommandArea.Controls.Add(btnCancel);
			pnlCommandArea.Controls.Add(btnOK);
			pnlCommandArea.Controls.Add(btnDefault);
			toolTip.SetToolTip(pnlCommandArea, DesignerStrings.Default());

			resources.ApplyResources(pnlControlArea, StringTable.Get(2484));
			pnlControlArea.Controls.Add(elementHost);
			pnlControlArea.Controls.Add(lblMotionDetected);
			pnlControlArea.Controls.Add(previewPanel);
			pnlControlArea.Controls.Add(label8);
			pnlControlArea.Controls.Add(cmbHighlightColor);
			pnlControlArea.Controls.Add(label7);
			pnlControlArea.Controls.Add(picSample2);
			pnlControlArea.Controls.Add(picSample1);
			pnlControlArea.Controls.Add(chkHighlightCameraBorder);
			pnlControlArea.Controls.Add(label6);
			pnlControlArea.Controls.Add(label5);
			pnlControlArea.Controls.Add(chkHighlightMotionArea);
			pnlControlArea.Controls.Add(label2);
			pnlControlArea.Controls.Add(nudSuppressInterval);
			pnlControlArea.Controls.Add(label1);
			pnlControlArea.Controls.Add(label3);
			pnlControlArea.Controls.Add(label4);
			toolTip.SetToolTip(pnlControlArea, DesignerStrings.Default());
			pnlControlArea.Controls.SetChildIndex(label4, 0);
			pnlControlArea.Controls.SetChildIndex(label3, 0);
			pnlControlArea.Controls.SetChildIndex(label1, 0);
			pnlControlArea.Controls.SetChildIndex(nudSuppressInterval, 0);
			pnlControlArea.Controls.SetChildIndex(label2, 0);
			pnlControlArea.Controls.SetChildIndex(chkHighlightMotionArea, 0);
			pnlControlArea.Controls.SetChildIndex(lblHeading, 0);
			pnlControlArea.Controls.SetChildIndex(label5, 0);
			pnlControlArea.Controls.SetChildIndex(label6, 0);
			pnlControlArea.Controls.SetChildIndex(chkHighlightCameraBorder, 0);
			pnlControlArea.Controls.SetChildIndex(picSample1, 0);
			pnlControlArea.Controls.SetChildIndex(picSample2, 0);
			pnlControlArea.Controls.SetChildIndex(label7, 0);
			pnlControlArea.Controls.SetChildIndex(cmbHighlightColor, 0);
			pnlControlArea.Controls.SetChildIndex(label8, 0);
			pnlControlArea.Controls.SetChildIndex(previewPanel, 0);
			pnlControlArea.Controls.SetChildIndex(lblMotionDetected, 0);
			pnlControlArea.Controls.SetChildIndex(elementHost, 0);

			resources.ApplyResources(btnDefault, StringTable.Get(2020));
			btnDefault.ImageKey = DesignerStrings.Default();
			btnDefault.Name = StringTable.Get(2020);
			toolTip.SetToolTip(btnDefault, DesignerStrings.Default());
			btnDefault.UseVisualStyleBackColor = true;
			btnDefault.Click += new EventHandler(btnDefault_Click);

			resources.ApplyResources(label1, StringTable.Get(71628));
			label1.ImageKey = DesignerStrings.Default();
			label1.Name = StringTable.Get(71628);
			toolTip.SetToolTip(label1, DesignerStrings.Default());

			resources.ApplyResources(label2, StringTable.Get(71666));
			label2.ImageKey = DesignerStrings.Default();
			label2.Name = StringTable.Get(71666);
			toolTip.SetToolTip(label2, DesignerStrings.Default());

			resources.ApplyResources(chkHighlightMotionArea, StringTable.Get(71690));
			chkHighlightMotionArea.ImageKey = DesignerStrings.Default();
			chkHighlightMotionArea.Name = StringTable.Get(71690);
			toolTip.SetToolTip(chkHighlightMotionArea, DesignerStrings.Default());
			chkHighlightMotionArea.UseVisualStyleBackColor = true;

			resources.ApplyResources(label3, StringTable.Get(71742));
			label3.ImageKey = DesignerStrings.Default();
			label3.Name = StringTable.Get(71742);
			toolTip.SetToolTip(label3, DesignerStrings.Default());

			resources.ApplyResources(label4, StringTable.Get(71794));
			label4.ImageKey = DesignerStrings.Default();
			label4.Name = StringTable.Get(71794);
			toolTip.SetToolTip(label4, DesignerStrings.Default());

			resources.ApplyResources(btnCancel, StringTable.Get(2074));
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.ImageKey = DesignerStrings.Default();
			btnCancel.Name = StringTable.Get(2074);
			toolTip.SetToolTip(btnCancel, DesignerStrings.Default());
			btnCancel.UseVisualStyleBackColor = true;

			resources.ApplyResources(btnHelp, StringTable.Get(2002));
			btnHelp.ImageKey = DesignerStrings.Default();
			btnHelp.Name = StringTable.Get(2002);
			toolTip.SetToolTip(btnHelp, DesignerStrings.Default());
			btnHelp.UseVisualStyleBackColor = true;
			btnHelp.Click += new EventHandler(btnHelp_Click);

			resources.ApplyResources(btnOK, StringTable.Get(5894));
			btnOK.ImageKey = DesignerStrings.Default();
			btnOK.Name = StringTable.Get(5894);
			toolTip.SetToolTip(btnOK, DesignerStrings.Default());
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);

			resources.ApplyResources(label5, StringTable.Get(5434));
			label5.ImageKey = DesignerStrings.Default();
			label5.Name = StringTable.Get(5434);
			toolTip.SetToolTip(label5, DesignerStrings.Default());

			resources.ApplyResources(label6, StringTable.Get(71844));
			label6.ImageKey = DesignerStrings.Default();
			label6.Name = StringTable.Get(71844);
			toolTip.SetToolTip(label6, DesignerStrings.Default());

			resources.ApplyResources(chkHighlightCameraBorder, StringTable.Get(71860));
			chkHighlightCameraBorder.ImageKey = DesignerStrings.Default();
			chkHighlightCameraBorder.Name = StringTable.Get(71860);
			toolTip.SetToolTip(chkHighlightCameraBorder, DesignerStrings.Default());
			chkHighlightCameraBorder.UseVisualStyleBackColor = true;

			resources.ApplyResources(picSample1, StringTable.Get(71912));
			picSample1.Image = Properties.Resources.InfoIcon;
			picSample1.Name = StringTable.Get(71912);
			picSample1.TabStop = false;
			toolTip.SetToolTip(picSample1, DesignerStrings.Default());
			picSample1.MouseHover += new EventHandler(picSample1_MouseHover);

			resources.ApplyResources(picSample2, StringTable.Get(71972));
			picSample2.Image = Properties.Resources.InfoIcon;
			picSample2.Name = StringTable.Get(71972);
			picSample2.TabStop = false;
			toolTip.SetToolTip(picSample2, DesignerStrings.Default());
			picSample2.MouseLeave += new EventHandler(picSample2_MouseLeave);
			picSample2.MouseHover += new EventHandler(picSample2_MouseHover);

			resources.ApplyResources(label7, StringTable.Get(72038));
			label7.ImageKey = DesignerStrings.Default();
			label7.Name = StringTable.Get(72038);
			toolTip.SetToolTip(label7, DesignerStrings.Default());

			resources.ApplyResources(label8, StringTable.Get(72054));
			label8.ImageKey = DesignerStrings.Default();
			label8.Name = StringTable.Get(72054);
			toolTip.SetToolTip(label8, DesignerStrings.Default());

			resources.ApplyResources(previewPanel, StringTable.Get(72104));
			previewPanel.BackColor = Color.Black;
			previewPanel.BorderStyle = BorderStyle.FixedSingle;
			previewPanel.Camera = null;
			previewPanel.EnableMaskArea = false;
			previewPanel.IsToShowRetryLinkLabel = false;
			previewPanel.MonitoringSettings = null;
			previewPanel.Name = StringTable.Get(72104);
			previewPanel.RotationAngle = 0;
			toolTip.SetToolTip(previewPanel, DesignerStrings.Default());

			resources.ApplyResources(lblMotionDetected, StringTable.Get(72146));
			lblMotionDetected.ForeColor = Color.Red;
			lblMotionDetected.ImageKey = DesignerStrings.Default();
			lblMotionDetected.Name = StringTable.Get(72146);
			toolTip.SetToolTip(lblMotionDetected, DesignerStrings.Default());
			toolTip.AutomaticDelay = 100;
			toolTip.AutoPopDelay = 1000;
			toolTip.InitialDelay = 100;
			toolTip.ReshowDelay = 50;

			resources.ApplyResources(this.elementHost, StringTable.Get(66494));
			this.elementHost.Name = StringTable.Get(66494);
			toolTip.SetToolTip(this.elementHost, resources.GetString(StringTable.Get(72178)));
			this.elementHost.Child = this.motionComparisonControl;

			resources.ApplyResources(cmbHighlightColor, StringTable.Get(72220));
			cmbHighlightColor.DrawMode = DrawMode.OwnerDrawVariable;
			cmbHighlightColor.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbHighlightColor.FormattingEnabled = true;
			cmbHighlightColor.Name = StringTable.Get(72220);
			toolTip.SetToolTip(cmbHighlightColor, DesignerStrings.Default());

			resources.ApplyResources(nudSuppressInterval, StringTable.Get(72272));
			nudSuppressInterval.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
			nudSuppressInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			nudSuppressInterval.Name = StringTable.Get(72272);
			toolTip.SetToolTip(nudSuppressInterval, DesignerStrings.Default());
			nudSuppressInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });

			AcceptButton = btnOK;
			resources.ApplyResources(this, StringTable.Get(1550));
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			KeyPreview = true;
			Name = StringTable.Get(72326);
			toolTip.SetToolTip(this, DesignerStrings.Default());
			FormClosing += new FormClosingEventHandler(Form_FormClosing);
			HelpRequested += new HelpEventHandler(Form_HelpRequested);
			pnlCommandArea.ResumeLayout(false);
			pnlControlArea.ResumeLayout(false);
			pnlControlArea.PerformLayout();
			((ISupportInitialize)picSample1).EndInit();
			((ISupportInitialize)picSample2).EndInit();
			((ISupportInitialize)nudSuppressInterval).EndInit();
			ResumeLayout(false);
		}

		private void ResetMotionLevel()
		{
			// Zeroing the level and resetting the detector means detection after a capture failure
			// starts from a fresh state.
			motionComparisonControl.MotionLevel = 0;
			if (_motionDetector != null)
			{
				_motionDetector.Reset();
			}
			lblMotionDetected.Visible = false;
		}

		private double DetectMotionLevel(Image frame)
		{
			// The detector is null only after closing, so late frames are disposed here. A null
			// frame returns 0 without touching the detector.
			if (_motionDetector == null)
			{
				DisposeAndClear(ref frame);
				return 0;
			}
			if (frame == null)
			{
				return 0;
			}
			AddMemoryPressure();
			// The mask is rebuilt only when masking is on and the size changes. For example, the
			// first 640x480 frame sets the dimension and mask cells, and later 640x480 frames skip
			// this step.
			if (IsMaskAreaEnabled() && _motionDetector.FrameDimension != frame.Size)
			{
				UpdateFrameDimension(frame.Size);
			}
			var motionLevel = _motionDetector.DetectMotion(frame).MotionLevel;
			// Frames are owned here after detection; disposing them keeps queued frames from
			// piling up unmanaged memory.
			DisposeAndClear(ref frame);
			RemoveMemoryPressure();
			return motionLevel;
		}

		private static void RemoveMemoryPressure()
		{
			GC.RemoveMemoryPressure(MemoryPressureAmount);
		}

		private static void AddMemoryPressure()
		{
			GC.AddMemoryPressure(MemoryPressureAmount);
		}

		private void UpdateFrameDimension(Size frameSize)
		{
			_motionDetector.FrameDimension = frameSize;
			_motionDetector.SetMaskCells(BuildMaskAreas());
		}
		private List<MaskArea> BuildMaskAreas()
		{
			var maskAreas = new List<MaskArea>();
			// Each stored polygon is scaled by the DPI factors: with factors of 1.5, the point
			// (100,50) becomes (150,75). Every area gets the same IsToInvertMask flag.
			foreach (PointF[] area in _monitoringSettings.MaskAreaList)
			{
				var points = new List<PointF>();
				foreach (var point in area)
				{
					var scaledPoint = new PointF((float)(point.X * DSUtilities.DpiScaleFactors.ScaleFactorX),
						(float)(point.Y * DSUtilities.DpiScaleFactors.ScaleFactorY));
					points.Add(scaledPoint);
				}
				var maskArea = new MaskArea
				{
					Points = points.ToArray(),
					IsInverted = _monitoringSettings.IsToInvertMask
				};
				maskAreas.Add(maskArea);
			}
			return maskAreas;
		}

		private void RotateFrame(ref Image frame)
		{
			_rotationFilter.ProcessFrame(ref frame, DateTime.Now);
		}

		private void ReleaseResources()
		{
			// The stream is released first so no new frames are queued; DisposeAndClear nulls each
			// field, so a later callback finds the detector gone.
			ReleaseFrameStream();
			DisposeAndClear(ref _rotationFilter);
			DisposeAndClear(ref _motionDetector);
			DisposeAndClear(ref _imageToolTip);
			DisposeAndClear(ref previewPanel);
		}

		private void ReleaseFrameStream()
		{
			if (_frameStream == null)
			{
				return;
			}
			// Unsubscribing before Dispose stops the handler from receiving frames from a stream
			// that is being torn down.
			_frameStream.NewFrameArrived -= FrameStream_NewFrameArrived;
			_frameStream.Dispose();
		}

		private static int ColorToIndex(Color color)
		{
			if (color.Equals(Color.Red))
			{
				return 0;
			}
			if (color.Equals(Color.Lime))
			{
				return 1;
			}
			// Any other color maps to 0 (red). Color.Equals also compares known-color state, so
			// `Color.FromArgb(0,0,255)` does not equal Color.Blue and also maps to 0.
			return color.Equals(Color.Blue) ? 2 : 0;
		}

		private void SetMotionTrigger(double motionTrigger)
		{
			_motionDetector.MotionTrigger = motionTrigger;
		}

		/// <summary>
		/// Takes the field by ref so the caller's reference is cleared; null is a no-op, so repeat
		/// calls do nothing.
		/// </summary>
		private static void DisposeAndClear<T>(ref T item) where T : class, IDisposable
		{
			if (item == null)
			{
				return;
			}
			item.Dispose();
			item = null;
		}

		#endregion Methods 
    }
}
