using UnityEngine;

public class TableReader{
	
	// Reads cell values from a csv file (separator=";")
	// given as a TextAsset variable in Unity.
	
	// Column() and Cell() are two separate methods, user may like
	// to store a whole column in an Array and then use all the
	// values or simply store one cell value...
		
	// "column" is the 1-based index of the column to read
	static public string[] Column(TextAsset table, int column){		
		// Splitting on newline keeps any carriage return at the end of the last cell.
		string[] tableLines = table.text.Split("\n"[0]);		
				
		int l=0;
		foreach ( string oneTableLine in tableLines ) {
				// Lines of one character or less, like a lone carriage return, are skipped in both
				// passes so the counts match.
				if (oneTableLine.Length > 1){
				l++;
				}
		}
				
		string[] tableColumns =new string[l];
		
		int i=0;		
		foreach ( string oneTableLine in tableLines ) {
				// ignore lines no longer than 1 char
				if (oneTableLine.Length > 1){
					// split the cells into array elements
					string[] tableValues = oneTableLine.Split(";"[0]);				
					// cell value
					tableColumns[i] = tableValues[column-1];				
				i++;
				}
		}
		return tableColumns;		
	}
	
	
	// "tableLine" and "tableColumn" are the 1-based position of the cell
	static public string Cell(TextAsset table, int tableLine, int tableColumn){
		string[] tableLines = table.text.Split("\n"[0]);		
		
		// Counts every line, including blank ones, unlike Column.
		int i=1;
		// go for every line (row) in the csv file
		foreach ( string oneTableLine in tableLines ) {
			if (i == tableLine){
				string[] tableValues = oneTableLine.Split(";"[0]);
				int j=1;
				// go for every cell in the line - cell in the column
				foreach ( string oneTableValue in tableValues ) {
						if (j == tableColumn){
							return oneTableValue;
							}
				j++;
				}
			}
		i++;			
		}
		// Returned when the row or column is out of range.
		return "EMPTY CELL";		
	}
}
