// Stand-in for the Google2u plug-in's runtime interfaces (namespace Google2u), implemented by the generated
// text tables and their row classes in src/Google2u.
namespace Google2u
{
	public interface IGoogle2uRow
	{
		/// <summary>The cell of this row in the named column (e.g. a language code such as "en").</summary>
		string GetStringData(string colID);
	}

	public interface IGoogle2uDB
	{
		/// <summary>The row whose id is the given string, or null.</summary>
		IGoogle2uRow GetGenRow(string in_RowString);
	}
}
