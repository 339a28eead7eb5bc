using UnityEngine;
using System.Collections;
using Mono.Data.SqliteClient;

/// <summary>
/// SQLite access for every scene. Each query returns an ArrayList of every field of every matching
/// row, row after row. Values are passed as the callers write them, quotes included.
/// </summary>
public class dbAccess : MonoBehaviour {
	
	private SqliteConnection dbcon;
	private SqliteCommand dbcmd;
	private SqliteDataReader reader;
	
	// Opens the SQLite file in the working directory.
	public void OpenDB (string p) {
		dbcon = new SqliteConnection ("URI=file:" + p);
		dbcon.Open ();
	}
	
	public void CloseDB () {
		dbcon.Close ();
		dbcon = null;
	}
	
	public void BasicQuery (string q) {
		ReadAll (q);
	}
	
	public ArrayList SingleSelectWhere (string tableName, string itemToSelect, string wCol, string wPar, string wValue) {
		return ReadAll ("SELECT " + itemToSelect + " FROM " + tableName + " WHERE " + wCol + wPar + wValue);
	}
	
	public ArrayList SingleSelectWhereTwo (string tableName, string itemToSelect, string wCol, string wPar, string wValue
	                                       , string wCol2, string wPar2, string wValue2) {
		return ReadAll ("SELECT " + itemToSelect + " FROM " + tableName + " WHERE " + wCol + wPar + wValue
		                + " AND " + wCol2 + wPar2 + wValue2);
	}
	
	public ArrayList SingleSelectWhereThree (string tableName, string itemToSelect, string wCol, string wPar, string wValue
	                                         , string wCol2, string wPar2, string wValue2
	                                         , string wCol3, string wPar3, string wValue3) {
		return ReadAll ("SELECT " + itemToSelect + " FROM " + tableName + " WHERE " + wCol + wPar + wValue
		                + " AND " + wCol2 + wPar2 + wValue2 + " AND " + wCol3 + wPar3 + wValue3);
	}
	
	public ArrayList SelectAny (string tableName, string col) {
		return ReadAll ("SELECT " + col + " FROM " + tableName);
	}
	
	// The same column over all rows, highest remaining points first.
	public ArrayList SelectAnyHishScore (string tableName, string col) {
		return ReadAll ("SELECT " + col + " FROM " + tableName + " ORDER BY profile_remain_points DESC");
	}
	
	ArrayList ReadAll (string q) {
		ArrayList readArray = new ArrayList ();
		dbcmd = dbcon.CreateCommand ();
		dbcmd.CommandText = q;
		reader = dbcmd.ExecuteReader ();
		while (reader.Read ()) {
			for (int i = 0; i < reader.FieldCount; i++) {
				readArray.Add (reader.GetValue (i));
			}
		}
		reader.Close ();
		dbcmd.Dispose ();
		return readArray;
	}
}
