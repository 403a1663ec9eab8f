// A stand-in for ADODB's Recordset: the rows are kept in memory, in a System.Data DataTable, and Sort walks them through a DataView.
using System;
using System.Data;

namespace ADODB;

public enum CursorTypeEnum { adOpenUnspecified = -1, adOpenKeyset = 1 }

public enum LockTypeEnum { adLockUnspecified = -1 }

public enum DataTypeEnum { adInteger = 3, adBoolean = 11, adVariant = 12 }

public enum FieldAttributeEnum { adFldUnspecified = -1 }

public class Recordset
{
	internal readonly DataTable Table = new DataTable();
	internal DataRow Current;
	int position;

	public Recordset()
	{
		Fields = new Fields( this );
	}

	public CursorTypeEnum CursorType { get; set; }

	public Fields Fields { get; }

	public string Sort
	{
		get { return Table.DefaultView.Sort; }
		set { Table.DefaultView.Sort = value; }
	}

	public bool EOF
	{
		get { return position >= Table.DefaultView.Count; }
	}

	/// <summary>
	/// Empty here; ADODB's Open opens the recordset.
	/// </summary>
	public void Open( object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options )
	{
	}

	/// <summary>
	/// Ignores FieldList and Values, which ADODB assigns to the new record.
	/// </summary>
	public void AddNew( object FieldList, object Values )
	{
		Current = Table.NewRow();
		Table.Rows.Add( Current );
	}

	/// <summary>
	/// Empty here; ADODB's Update saves pending changes, which this stub already holds in the
	/// table.
	/// </summary>
	public void Update( object Fields, object Values )
	{
	}

	public void MoveFirst()
	{
		MoveTo( 0 );
	}

	public void MoveNext()
	{
		MoveTo( position + 1 );
	}

	void MoveTo( int index )
	{
		position = index;
		Current = EOF ? null : Table.DefaultView[position].Row;
	}
}

public class RecordsetClass : Recordset
{
}

public class Fields
{
	readonly Recordset recordset;

	internal Fields( Recordset recordset )
	{
		this.recordset = recordset;
	}

	public Field this[object Index]
	{
		get { return new Field( recordset, Index is string name ? recordset.Table.Columns[name] : recordset.Table.Columns[Convert.ToInt32( Index )] ); }
	}

	public void Append( string Name, DataTypeEnum Type, int DefinedSize, FieldAttributeEnum Attrib, object FieldValue )
	{
		recordset.Table.Columns.Add( Name, Type == DataTypeEnum.adInteger ? typeof( int ) : Type == DataTypeEnum.adBoolean ? typeof( bool ) : typeof( object ) );
	}
}

public class Field
{
	readonly Recordset recordset;
	readonly DataColumn column;

	internal Field( Recordset recordset, DataColumn column )
	{
		this.recordset = recordset;
		this.column = column;
	}

	public object Value
	{
		get { return recordset.Current[column]; }
		set { recordset.Current[column] = value; }
	}
}
