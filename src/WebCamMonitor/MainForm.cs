/*
 * Lists every camera with its capture, recording, monitoring and broadcasting states and offers
 * commands for the selected rows. Each row keeps its MonitoredCamera in Tag, which SelectedCameras
 * and ShowCameraStates read back. A state event from any camera refreshes all rows, moving to the
 * UI thread when needed. The buttons hand the selection to the adapter checks, or open settings
 * dialogs for the first selected camera or for the shared proxy settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AppRuntime;
using CameraAdapters;
using MonitoringCore;
using ProxySettingsDialog;
using TextLabelEditing;
using Translations;
using WebCamMonitor.MainUI;

namespace WebCamMonitor
{
    /// <summary>
    /// The main window: the cameras with their states, and the commands for the selected ones.
    /// </summary>
    internal sealed class MainForm : Form
    {
        private ListView cameraListView;
        private ColumnHeader nameColumn;
        private ColumnHeader captureColumn;
        private ColumnHeader recordingColumn;
        private ColumnHeader monitoringColumn;
        private ColumnHeader broadcastingColumn;
        private FlowLayoutPanel commandPanel;
        private Button btnRecord;
        private Button btnMonitor;
        private Button btnTextLabel;
        private Button btnMotionDetection;
        private Button btnProxy;

        public MainForm()
        {
            InitializeComponent();
            foreach (MonitoredCamera camera in CameraRegistry.GetCameras())
            {
                // Five cells match the five columns; ShowCameraStates writes cells 1 to 4 by
                // index, so the column order and these indexes must change together.
                cameraListView.Items.Add(new ListViewItem(new[] { camera.Settings.DisplayName, "", "", "", "" }) { Tag = camera });
                camera.CaptureStarted += OnCameraStateChanged;
                camera.CaptureStopped += OnCameraStateChanged;
                camera.RecordingStarted += OnCameraStateChanged;
                camera.RecordingStopped += OnCameraStateChanged;
                camera.MonitoringStarted += OnCameraStateChanged;
                camera.MonitoringStopped += OnCameraStateChanged;
                camera.BroadcastingStarted += OnCameraStateChanged;
                camera.BroadcastingStopped += OnCameraStateChanged;
            }
            // Selecting the first row gives the commands a target at start; with no cameras,
            // nothing is selected.
            if (cameraListView.Items.Count > 0)
            {
                cameraListView.Items[0].Selected = true;
            }
            ShowCameraStates();
        }

        private IEnumerable<MonitoredCamera> SelectedCameras()
        {
            // ToList takes a snapshot, so later selection changes don't alter a list already
            // handed out.
            return cameraListView.SelectedItems.Cast<ListViewItem>().Select(item => (MonitoredCamera)item.Tag).ToList();
        }

        private void ShowCameraStates()
        {
            foreach (ListViewItem item in cameraListView.Items)
            {
                var camera = (MonitoredCamera)item.Tag;
                item.SubItems[1].Text = camera.CaptureStatus.ToString();
                item.SubItems[2].Text = camera.RecordingStatus.ToString();
                item.SubItems[3].Text = camera.MonitoringStatus.ToString();
                item.SubItems[4].Text = camera.BroadcastingStatus.ToString();
            }
        }

        private void OnCameraStateChanged(object sender, EventArgs e)
        {
            // Events raised off the UI thread are posted with BeginInvoke, since list items may
            // only be changed on the thread that owns the control.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ShowCameraStates));
            }
            else
            {
                ShowCameraStates();
            }
        }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            CameraAdapterBase.NotifyRecordingIssues(SelectedCameras());
        }

        private void btnMonitor_Click(object sender, EventArgs e)
        {
            CameraAdapterBase.NotifyMonitoringIssues(SelectedCameras());
        }

        private void btnTextLabel_Click(object sender, EventArgs e)
        {
            // Only the first selected camera is edited; with no selection, the button does
            // nothing.
            MonitoredCamera camera = SelectedCameras().FirstOrDefault();
            if (camera == null)
            {
                return;
            }
            using (var form = new TextLabelEditorForm(camera.Settings.TextLabelSettings, null))
            {
                form.ShowDialog(this);
            }
        }

        private void btnMotionDetection_Click(object sender, EventArgs e)
        {
            MonitoredCamera camera = SelectedCameras().FirstOrDefault();
            if (camera == null)
            {
                return;
            }
            ShowMotionDetectionSettings(camera);
        }

        /// <summary>
        /// Kept apart, and not inlined, because the dialog hosts WPF: only this method needs the
        /// WPF assemblies, so the rest of the window runs where WPF does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowMotionDetectionSettings(MonitoredCamera camera)
        {
            using (var form = new MotionDetectionSettingsForm(camera, camera.Settings, camera.Settings.MonitoringSettings, camera.Settings.RotationSettings))
            {
                form.ShowDialog(this);
            }
        }

        private void btnProxy_Click(object sender, EventArgs e)
        {
            // The dialog gets the proxy settings object held by AppHost, the same instance that
            // Program saves on exit.
            using (var form = new ProxySettingsForm(AppHost.GetCurrent().GetApplicationSettings().EmailSettings.ProxySettings))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// The list is added before the panel, and WinForms docks from the last control back, so
        /// the panel takes the bottom and the list fills what remains. MultiSelect lets the
        /// commands act on several cameras. HideSelection false keeps the selection visible while a
        /// button has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.cameraListView = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.captureColumn = new System.Windows.Forms.ColumnHeader();
            this.recordingColumn = new System.Windows.Forms.ColumnHeader();
            this.monitoringColumn = new System.Windows.Forms.ColumnHeader();
            this.broadcastingColumn = new System.Windows.Forms.ColumnHeader();
            this.commandPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRecord = new System.Windows.Forms.Button();
            this.btnMonitor = new System.Windows.Forms.Button();
            this.btnTextLabel = new System.Windows.Forms.Button();
            this.btnMotionDetection = new System.Windows.Forms.Button();
            this.btnProxy = new System.Windows.Forms.Button();
            this.commandPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // cameraListView
            //
            this.cameraListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.nameColumn, this.captureColumn, this.recordingColumn, this.monitoringColumn, this.broadcastingColumn });
            this.cameraListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraListView.FullRowSelect = true;
            this.cameraListView.HideSelection = false;
            this.cameraListView.MultiSelect = true;
            this.cameraListView.Name = "cameraListView";
            this.cameraListView.TabIndex = 0;
            this.cameraListView.View = System.Windows.Forms.View.Details;
            this.nameColumn.Text = "Camera";
            this.nameColumn.Width = 140;
            this.captureColumn.Text = "Capture";
            this.captureColumn.Width = 90;
            this.recordingColumn.Text = "Recording";
            this.recordingColumn.Width = 90;
            this.monitoringColumn.Text = "Monitoring";
            this.monitoringColumn.Width = 90;
            this.broadcastingColumn.Text = "Broadcasting";
            this.broadcastingColumn.Width = 100;
            //
            // commandPanel
            //
            this.commandPanel.Controls.Add(this.btnRecord);
            this.commandPanel.Controls.Add(this.btnMonitor);
            this.commandPanel.Controls.Add(this.btnTextLabel);
            this.commandPanel.Controls.Add(this.btnMotionDetection);
            this.commandPanel.Controls.Add(this.btnProxy);
            this.commandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.commandPanel.Height = 40;
            this.commandPanel.Name = "commandPanel";
            this.commandPanel.Padding = new System.Windows.Forms.Padding(6);
            this.commandPanel.TabIndex = 1;
            //
            // btnRecord
            //
            this.btnRecord.AutoSize = true;
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Text = "Record";
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            //
            // btnMonitor
            //
            this.btnMonitor.AutoSize = true;
            this.btnMonitor.Name = "btnMonitor";
            this.btnMonitor.Text = "Monitor";
            this.btnMonitor.Click += new System.EventHandler(this.btnMonitor_Click);
            //
            // btnTextLabel
            //
            this.btnTextLabel.AutoSize = true;
            this.btnTextLabel.Name = "btnTextLabel";
            this.btnTextLabel.Text = "Text label…";
            this.btnTextLabel.Click += new System.EventHandler(this.btnTextLabel_Click);
            //
            // btnMotionDetection
            //
            this.btnMotionDetection.AutoSize = true;
            this.btnMotionDetection.Name = "btnMotionDetection";
            this.btnMotionDetection.Text = "Motion detection…";
            this.btnMotionDetection.Click += new System.EventHandler(this.btnMotionDetection_Click);
            //
            // btnProxy
            //
            this.btnProxy.AutoSize = true;
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.Text = "Proxy…";
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(560, 260);
            this.Controls.Add(this.cameraListView);
            this.Controls.Add(this.commandPanel);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = MessageTexts.CommonApplicationName();
            this.commandPanel.ResumeLayout(false);
            this.commandPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
