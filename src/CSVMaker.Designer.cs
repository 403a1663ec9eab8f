using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace CSVMaker;

[DesignerGenerated]
public partial class CSVMaker : Form
{
	//Form overrides dispose to clean up the component list.
	[System.Diagnostics.DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	//Required by the Windows Form Designer
	private System.ComponentModel.IContainer components;

	//NOTE: The following procedure is required by the Windows Form Designer
	//It can be modified using the Windows Form Designer.  
	//Do not modify it using the code editor.
	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSVMaker));
			this.lblProgress = new System.Windows.Forms.Label();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
			this.Label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//lblProgress
			//
			this.lblProgress.AutoSize = true;
			this.lblProgress.Location = new System.Drawing.Point(9, 27);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(61, 13);
			this.lblProgress.TabIndex = 8;
			this.lblProgress.Text = "Initialising...";
			//
			//ProgressBar1
			//
			this.ProgressBar1.Location = new System.Drawing.Point(12, 54);
			this.ProgressBar1.Name = "ProgressBar1";
			this.ProgressBar1.Size = new System.Drawing.Size(412, 23);
			this.ProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.ProgressBar1.TabIndex = 7;
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Font = new System.Drawing.Font("Calibri", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Label1.Location = new System.Drawing.Point(9, 13);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(0, 14);
			this.Label1.TabIndex = 6;
			//
			//CSVMaker
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(439, 89);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.ProgressBar1);
			this.Controls.Add(this.Label1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "CSVMaker";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "CSVMaker";
			this.ResumeLayout(false);
			this.PerformLayout();

	}
	internal virtual System.Windows.Forms.Label lblProgress
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		get
		{
			return _lblProgress;
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblProgress = value;
		}
	}
	private System.Windows.Forms.Label _lblProgress;
	public virtual System.Windows.Forms.ToolTip ToolTip1
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		get
		{
			return _ToolTip1;
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_ToolTip1 = value;
		}
	}
	private System.Windows.Forms.ToolTip _ToolTip1;
	internal virtual System.Windows.Forms.ProgressBar ProgressBar1
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		get
		{
			return _ProgressBar1;
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_ProgressBar1 = value;
		}
	}
	private System.Windows.Forms.ProgressBar _ProgressBar1;
	internal virtual System.Windows.Forms.Label Label1
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		get
		{
			return _Label1;
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_Label1 = value;
		}
	}
	private System.Windows.Forms.Label _Label1;
}
