/*
 * Lays out an SPC line chart from two lists. The points in _mainValues become one line spread
 * evenly across the width. Each entry of _lines becomes a horizontal line across the full width,
 * and evenly spaced value labels run down the left axis. GetParameters must run before AddChart,
 * because it fixes the value range and creates the shared TextBlock whose height AddChart uses.
 * Every vertical position leaves one text-line height of margin at the top and at the bottom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
	public class SPCLineChartHandler : SPCChartsHandler
	{
		protected List<LinePoint> _mainValues = new List<LinePoint>();
		protected List<DPLine> _lines = new List<DPLine>();
		protected double _yMax = 0, _yMin = 0;
		protected int _yCoordinates = 6;

		/// <summary>
		/// Shared by all instances and created once; its measured height for the text 0.0 sets the
		/// top and bottom margins.
		/// </summary>
		protected static TextBlock _objTextBlock;

		#region Public properties

		/// <summary>
		/// Returns the live list, so points added by callers or subclasses are what GetParameters
		/// and AddChart see.
		/// </summary>
		public List<LinePoint> MainValues
		{
			get { return _mainValues; }
		}

		public List<DPLine> Lines
		{
			get { return _lines; }
		}

		/// <summary>
		/// The number of y-axis coordinates
		/// </summary>
		public int YCoordinates
		{
			set { _yCoordinates = value; }
		}

		#endregion

		#region Constructors

		public SPCLineChartHandler(CoordinateInfo coorInfo)
			: base(coorInfo)
		{
		}

		#endregion

		#region Implement

		protected override bool GetParameters()
		{
			// Data is loaded only when nothing has been supplied, so lists filled beforehand are
			// kept as they are.
			if (_mainValues.Count == 0 && _lines.Count == 0)
			{
				if (!FillDataSource())
				{
					return false;
				}
			}

			ComputeMinMaxValue();

			if (_objTextBlock == null)
			{
				_objTextBlock = new TextBlock();
				_objTextBlock.Text = "0.0";
				_objTextBlock.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));  // Need to call this method to calculate the dimension of TextBox.
			}

			return true;
		}

		protected override void AddChart()
		{
			// Starts from emptied coordinate info before the main line, extra lines and y-axis
			// labels fill its label lists again.
			this._coordinateInfoObj.Clear();

			// Add main line
			AddMainLine();

			// Add extra lines
			foreach (DPLine lineInfo in this._lines)
			{
				AddExtraLine(lineInfo);
			}

			// Add y-axis coordinates
			this.CreateYAxisCoordinates(this._yCoordinates, SystemOptions.Current.SystemGeneralParams.RegDecimals.Value, this._yMin, this._yMax);
		}

		#endregion

		#region Private methods

		private void AddMainLine()
		{
			ChartPrimitive objChartPrim = new ChartPrimitive();
			objChartPrim.Label = "";
			objChartPrim.ShowInLegend = false;
			objChartPrim.Color = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegColor.Value;
			objChartPrim.Thickness = ChartGlobalParameters.Current.LineParams.DataLineInfo.RegThickness.Value;


			// A height of 300 with a 16-pixel text line leaves 268 pixels for values. Adding the
			// text height to each y then shifts it below the top margin.
			double drawingHeight = this._szGeneral.Height - _objTextBlock.DesiredSize.Height * 2;

			int iLineIndex = 0;
			double x;
			double y;
			ChartPoint node;
			foreach (LinePoint pointInfo in this._mainValues)
			{
				x = SPCChartsHandler.IndexToPixel(iLineIndex, this._szGeneral.Width, this._mainValues.Count());
				y = SPCChartsHandler.ValueToPixel(pointInfo.Value, drawingHeight, this._yMin, this._yMax) + _objTextBlock.DesiredSize.Height;

				// A point with no XAxisLabel is named by its 1-based position, so the third point
				// shows 3. Without TipOnLock, the tooltip is the formatted value.
				node = new ChartPoint(new Point(x, y), pointInfo.MarkerType, pointInfo.Color, iLineIndex, pointInfo.Value, string.IsNullOrEmpty(pointInfo.XAxisLabel) ? (iLineIndex + 1).ToString() : pointInfo.XAxisLabel,
												string.IsNullOrEmpty(pointInfo.TipOnLock) ? DPApplication.GetValueString(pointInfo.Value) : pointInfo.TipOnLock);

				objChartPrim.AddNode(node);
				// set x coordinate date for displaying
				SPCLabel xAxisLabel = new SPCLabel();
				xAxisLabel.Text = string.IsNullOrEmpty(pointInfo.XAxisLabel) ? (iLineIndex + 1).ToString() : pointInfo.XAxisLabel;
				xAxisLabel.Position = x;
				this._coordinateInfoObj.XAxisLabelList.Add(xAxisLabel);

				iLineIndex++;
			}

			this._primitiveList.Add(objChartPrim);
		}

		private void AddExtraLine(DPLine lineInfo)
		{
			ChartPrimitive objChartPrim = new ChartPrimitive();
			objChartPrim.Thickness = lineInfo.Thickness;
			objChartPrim.HitTest = false;
			objChartPrim.ShowInLegend = !string.IsNullOrEmpty(lineInfo.TipOnLegend);
			objChartPrim.Label = lineInfo.TipOnLegend;
			objChartPrim.Color = lineInfo.Color;
			objChartPrim.Dashed = lineInfo.IsDashed;

			double drawingHeight = this._szGeneral.Height - _objTextBlock.DesiredSize.Height * 2;

			double y = SPCChartsHandler.ValueToPixel(lineInfo.Value, drawingHeight, this._yMin, this._yMax) + _objTextBlock.DesiredSize.Height;
			// Two nodes at x 0 and at the full width, with the same y, draw a horizontal line at
			// the line's value.
			objChartPrim.AddNode(new ChartPoint(new Point(0, y), ChartPoint.MarkerTypes.NONE, Colors.Transparent));
			objChartPrim.AddNode(new ChartPoint(new Point(this._szGeneral.Width, y), ChartPoint.MarkerTypes.NONE, Colors.Transparent));

			this._primitiveList.Add(objChartPrim);

			// Only a null AxisLabel skips the left-axis label; an empty string still adds one at
			// the line's height.
			if (lineInfo.AxisLabel != null)
			{
				SPCLabel objLabel = new SPCLabel();
				objLabel.Text = lineInfo.AxisLabel;
				objLabel.Position = y;
				this._coordinateInfoObj.YAxisLabelList_Left.Add(objLabel);
			}
		}

		protected virtual bool FillDataSource()
		{
			return true;
		}

		/// <summary>
		/// The range spans both the data points and the extra lines, so every line stays within it.
		/// With both lists empty, the range stays 0 to 0.
		/// </summary>
		protected virtual void ComputeMinMaxValue()
		{
			_yMax = _yMin = 0;

			if (_mainValues.Count != 0 && _lines.Count != 0)
			{
				_yMax = Math.Max(_mainValues.Max(p => p.Value), _lines.Max(p => p.Value));
				_yMin = Math.Min(_mainValues.Min(p => p.Value), _lines.Min(p => p.Value));

				return;
			}
			if (_mainValues.Count != 0)
			{
				_yMax = _mainValues.Max(p => p.Value);
				_yMin = _mainValues.Min(p => p.Value);

				return;
			}
			if (_lines.Count != 0)
			{
				_yMax = _lines.Max(p => p.Value);
				_yMin = _lines.Min(p => p.Value);

				return;
			}
		}

		protected virtual void CreateYAxisCoordinates(int count, int decimals, double yMin, double yMax)
		{
			// Makes count + 1 labels from yMin to yMax: a range of 0 to 12 with count 6 gives 0,
			// 2, ..., 12. Each label is formatted with the given number of decimals, so 3 gives
			// format f3.
			double addValue = (yMax - yMin) / count;
			double xAxisValue = yMin;

			double drawingHeight = this._szGeneral.Height - _objTextBlock.DesiredSize.Height * 2;

			for (int i = 0; i <= count; i++)
			{
				SPCLabel objLabel = new SPCLabel();
				objLabel.Text = xAxisValue.ToString("f" + decimals.ToString());
				objLabel.Position = SPCChartsHandler.ValueToPixel(xAxisValue, drawingHeight, yMin, yMax) + _objTextBlock.DesiredSize.Height;
				this._coordinateInfoObj.YAxisLabelList_Left.Add(objLabel);

				xAxisValue += addValue;
			}
		}

		#endregion

	}
}
