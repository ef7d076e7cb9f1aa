partial class CellFormatter
{
    private System.Windows.Forms.DataGridView dataGridView;
    private System.Windows.Forms.FlowLayoutPanel buttonPanel;
    private System.Windows.Forms.Button openButton;
    private System.Windows.Forms.Button exportButton;

    private void InitializeComponent()
    {
        this.dataGridView = new System.Windows.Forms.DataGridView();
        this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.openButton = new System.Windows.Forms.Button();
        this.exportButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // dataGridView
        // 
        this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridView.Name = "dataGridView";
        // 
        // buttonPanel
        // 
        this.buttonPanel.AutoSize = true;
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.buttonPanel.Controls.Add(this.openButton);
        this.buttonPanel.Controls.Add(this.exportButton);
        this.buttonPanel.Name = "buttonPanel";
        // 
        // openButton
        // 
        this.openButton.Name = "openButton";
        this.openButton.Text = "Open…";
        this.openButton.Click += new System.EventHandler(this.OpenButton_Click);
        // 
        // exportButton
        // 
        this.exportButton.Name = "exportButton";
        this.exportButton.Text = "Export…";
        this.exportButton.Click += new System.EventHandler(this.ExportButton_Click);
        // 
        // CellFormatter
        // 
        this.ClientSize = new System.Drawing.Size(640, 400);
        this.Controls.Add(this.dataGridView);
        this.Controls.Add(this.buttonPanel);
        this.Name = "CellFormatter";
        this.Text = "Back end";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
