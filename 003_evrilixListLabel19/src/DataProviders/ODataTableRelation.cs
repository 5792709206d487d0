/*
 * Holds one relation built by ODataDataProvider.GetRelations, where the parent is the
 * association's principal and the child its dependent.
 */
using System;

namespace evrilix.ListLabel19.DataProviders
{
	internal class ODataTableRelation : ITableRelation, IEquatable<ODataTableRelation>
	{
		public string RelationName { get; private set; }
		public string ParentColumnName { get; private set; }
		public string ChildColumnName { get; private set; }
		public string ParentTableName { get; private set; }
		public string ChildTableName { get; private set; }

		public ODataTableRelation(string relationName, string parentTableName, string childTableName, string parentColumnName, string childColumnName)
		{
			RelationName = relationName;
			ParentColumnName = parentColumnName;
			ChildColumnName = childColumnName;
			ParentTableName = parentTableName;
			ChildTableName = childTableName;
		}

		#region IEquatable<ODataTableRelation> Members

		/// <summary>
		/// Equality compares only RelationName, just as GetRelations treats relations with the same
		/// name as duplicates.
		/// </summary>
		public bool Equals(ODataTableRelation other)
		{
			return this.RelationName == other.RelationName;
		}

		#endregion

		#region ITableRelation Members


		/// <summary>
		/// Returns the relation name, with no table or column details.
		/// </summary>
		public override string ToString()
		{
			return RelationName;
		}

		#endregion
	}
}
