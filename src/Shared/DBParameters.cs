using System.Collections;
using System.Collections.Generic;

namespace Bralerio.Shared
{
	/// <summary>
	/// A named value, handed to the bridges and on to DataLib as a command parameter.
	/// </summary>
	public class DBParameter
	{
		private string name=null;
		/// <summary>
		/// May be null; DataLib sends a null value as DBNull.
		/// </summary>
		private object value=null;

		public DBParameter(string name, object value)
		{
			this.name=name;
			this.value=value;
		}

		public string Name
		{
			get	{	return name;	}
		}

		public object Value
		{
			get	{	return value;	}
		}
	}

	/// <summary>
	/// The named values of one call.
	/// </summary>
	public class DBParameters : IEnumerable<DBParameter>
	{
		private List<DBParameter> parameters=new List<DBParameter>();

		public int Count
		{
			get	{	return parameters.Count;	}
		}

		public void Add(string name, object value)
		{
			// Names are not checked for duplicates; Item finds only the first.
			parameters.Add(new DBParameter(name, value));
		}

		/// <summary>
		/// The parameter of that name, or null when there is none.
		/// </summary>
		public DBParameter Item(string name)
		{
			// Compares names exactly, case included.
			return parameters.Find(parameter => parameter.Name == name);
		}

		#region IEnumerable Members

		public IEnumerator<DBParameter> GetEnumerator()
		{
			return parameters.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
