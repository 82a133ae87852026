/*
 * Describes a rectangular block of tiles by first column and row plus column and row counts, with
 * value equality over all four numbers; the two-argument constructor makes a single 1×1 tile.
 */
namespace VelveNix.Map
{
	public struct TileRange
	{
		public int FirstCol { get; private set; }
		public int FirstRow { get; private set; }
		public int ColCount { get; private set; }
		public int RowCount { get; private set; }

		public TileRange(int col, int row)
			: this(col, row, 1, 1)
		{
		}

		public TileRange(int firstCol, int firstRow, int colCount, int rowCount)
			: this()
		{
			this.FirstCol = firstCol;
			this.FirstRow = firstRow;
			this.ColCount = colCount;
			this.RowCount = rowCount;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is TileRange))
			{
				return false;
			}
			return Equals((TileRange)obj);
		}

		public bool Equals(TileRange tileRange)
		{
			return this.FirstCol == tileRange.FirstCol && this.ColCount == tileRange.ColCount && this.FirstRow == tileRange.FirstRow && this.RowCount == tileRange.RowCount;
		}

		public override int GetHashCode()
		{
			// XOR lets different ranges share a hash: (0,0,1,1) and (1,1,1,1) both give 0, while
			// Equals still tells them apart.
			return this.FirstCol ^ this.ColCount ^ this.FirstRow ^ this.RowCount;
		}
		public static bool operator ==(TileRange tileRange1, TileRange tileRange2)
		{
			// object.Equals boxes both values and reaches Equals(object), which unboxes and
			// compares all four fields.
			return object.Equals(tileRange1, tileRange2);
		}

		public static bool operator !=(TileRange tileRange1, TileRange tileRange2)
		{
			return !object.Equals(tileRange1, tileRange2);
		}
	}
}
