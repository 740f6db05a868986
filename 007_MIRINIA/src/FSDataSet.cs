/*
 * Keeps the fire stations in a DataSet with a single table, FireStation, whose rows are typed
 * FireStationRow objects. The table defines its columns in its constructor, and its overrides of
 * GetRowType and NewRowFromBuilder make every row it creates a FireStationRow, whose properties
 * read and write their values by column name. A new row starts with the FS5100 defaults for the
 * type and the counts; the text columns have no default.
 */
namespace MIRINIA
{
	using System;
	using System.Data;

	/// <summary>
	/// Typed DataSet of the fire stations kept in fs.data: one FireStation row per station.
	/// </summary>
	public class FSDataSet : DataSet
	{
		private FireStationDataTable m_tableFireStation;

		public FSDataSet()
		{
			DataSetName = "FSDataSet";
			m_tableFireStation = new FireStationDataTable();
			// The table has to be in Tables for the DataSet to hold it, and the FireStation
			// property returns this same instance.
			Tables.Add(m_tableFireStation);
		}

		public FireStationDataTable FireStation
		{
			get { return m_tableFireStation; }
		}

		public class FireStationDataTable : DataTable
		{
			public FireStationDataTable() : base("FireStation")
			{
				Columns.Add("Name", typeof(string));
				Columns.Add("Address", typeof(string));
				Columns.Add("Notes", typeof(string));
				// A new station starts as a base FS5100 (2 lines, 2 outputs, 2 relays).
				Columns.Add("Type", typeof(int)).DefaultValue = (int)FSTypes.FSTypes._FS_5100;
				Columns.Add("Lines", typeof(int)).DefaultValue = 2;
				Columns.Add("ControlledOutputs", typeof(int)).DefaultValue = 2;
				Columns.Add("RelayOutputs", typeof(int)).DefaultValue = 2;
			}

			public FireStationRow NewFireStationRow()
			{
				// The cast holds because NewRowFromBuilder builds a FireStationRow. NewRow does
				// not add the row to the table; AddFireStationRow does.
				return (FireStationRow)NewRow();
			}

			public void AddFireStationRow(FireStationRow row)
			{
				Rows.Add(row);
			}

			protected override Type GetRowType()
			{
				return typeof(FireStationRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new FireStationRow(builder);
			}
		}

		public class FireStationRow : DataRow
		{
			internal FireStationRow(DataRowBuilder builder) : base(builder)
			{
			}

			public string Name
			{
				// An empty column holds DBNull, and casting that to string throws, so check
				// IsNull("Name") before reading the property; Address and Notes behave the same
				// way.
				get { return (string)this["Name"]; }
				set { this["Name"] = value; }
			}

			public string Address
			{
				get { return (string)this["Address"]; }
				set { this["Address"] = value; }
			}

			public string Notes
			{
				get { return (string)this["Notes"]; }
				set { this["Notes"] = value; }
			}

			/// <summary>
			/// 0 for FS5100, 1 for FS5200 (FSTypes).
			/// </summary>
			public int Type
			{
				// The int getters rely on the column defaults. A value set to DBNull makes the
				// cast throw.
				get { return (int)this["Type"]; }
				set { this["Type"] = value; }
			}

			public int Lines
			{
				get { return (int)this["Lines"]; }
				set { this["Lines"] = value; }
			}

			public int ControlledOutputs
			{
				get { return (int)this["ControlledOutputs"]; }
				set { this["ControlledOutputs"] = value; }
			}

			public int RelayOutputs
			{
				get { return (int)this["RelayOutputs"]; }
				set { this["RelayOutputs"] = value; }
			}
		}
	}
}
