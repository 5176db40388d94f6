// Stand-in for the ResolutionMD.AVT calcium scoring library: the CalciumScoringPlugin control keeps what the
// plug-in and the viewer hand it (the window it is attached to, the volume, the window level, calcium
// highlighting, the report's description, image detail requests) and paints that as text. No scoring is done.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ResolutionMD.AVT
{
	// A volume: columns × rows × slices voxels in Hounsfield units.
	public class ImageSeries3D
	{
		public ImageSeries3D(int columns, int rows, int slices, short[] voxels)
		{
			Columns = columns;
			Rows = rows;
			Slices = slices;
			Voxels = voxels;
		}

		public int Columns { get; }

		public int Rows { get; }

		public int Slices { get; }

		public short[] Voxels { get; }
	}
}

namespace ResolutionMD.AVT.CalciumScoring
{
	public class ScoringComponent
	{
		public ImageSeries3D Data { get; private set; }

		public void SetData(ImageSeries3D data)
		{
			Data = data;
		}
	}

	public class ViewController
	{
		public float WindowWidth { get; set; }

		public float WindowCenter { get; set; }

		public bool EnableCalciumHighlighting { get; set; }
	}

	public class ReportManager
	{
		public string DescriptionText { get; set; } = "";

		public void ResetDescriptionText()
		{
			DescriptionText = "";
		}
	}

	public class AnalysisControl
	{
		public int ImageDetailsRequests { get; private set; }

		public void ConfigureImageDetails()
		{
			ImageDetailsRequests++;
		}
	}

	public class CalciumScoringPlugin : Control
	{
		public IntPtr Hwnd { get; private set; }

		public ScoringComponent Component { get; } = new ScoringComponent();

		public ViewController ViewController { get; } = new ViewController();

		public ReportManager ReportManager { get; } = new ReportManager();

		public AnalysisControl AnalysisControl { get; } = new AnalysisControl();

		public void SetHwnd(IntPtr hwnd)
		{
			Hwnd = hwnd;
		}

		// What the control shows, one line per part.
		public string Summary
		{
			get
			{
				ImageSeries3D data = Component.Data;
				return "Calcium scoring\n"
					+ "attached to window " + Hwnd + "\n"
					+ "volume " + (data == null ? "none" : data.Columns + " x " + data.Rows + " x " + data.Slices) + "\n"
					+ "window width " + ViewController.WindowWidth + ", center " + ViewController.WindowCenter + "\n"
					+ "calcium highlighting " + (ViewController.EnableCalciumHighlighting ? "on" : "off") + "\n"
					+ "description \"" + ReportManager.DescriptionText + "\"\n"
					+ "image details requested " + AnalysisControl.ImageDetailsRequests;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.Clear(Color.Black);
			e.Graphics.DrawString(Summary, Font, Brushes.White, 8f, 8f);
		}
	}
}
