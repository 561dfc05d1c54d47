/*
 * Holds one line to draw. Its start and end points are fixed once constructed, while its colour
 * and stroke width can still be changed through their public setters. Width defaults to 1 when not
 * given.
 */
using SkiaSharp;
namespace App2
{
	// 线条   
	internal class LineSegment
	{
		private float startX;

		private float startY;

		private float endX;

		private float endY;

		private SKColor color;

		private float strokeWidth = 1f;

		public LineSegment(float aX0, float aY0, float aX1, float aY1, SKColor aPen, float aWidth = 1f)
		{
			SetStartX(aX0);
			SetStartY(aY0);
			SetEndX(aX1);
			SetEndY(aY1);
			SetColor(aPen);
			SetStrokeWidth(aWidth);
		}

		public float GetStartX()
		{
			return startX;
		}

		private void SetStartX(float aValue)
		{
			startX = aValue;
		}

		public float GetStartY()
		{
			return startY;
		}

		private void SetStartY(float aValue)
		{
			startY = aValue;
		}

		public float GetEndX()
		{
			return endX;
		}

		private void SetEndX(float aValue)
		{
			endX = aValue;
		}

		public float GetEndY()
		{
			return endY;
		}

		private void SetEndY(float aValue)
		{
			endY = aValue;
		}

		public SKColor GetColor()
		{
			return color;
		}

		public void SetColor(SKColor aValue)
		{
			color = aValue;
		}

		public float GetStrokeWidth()
		{
			return strokeWidth;
		}

		public void SetStrokeWidth(float aValue)
		{
			strokeWidth = aValue;
		}
	}
}
