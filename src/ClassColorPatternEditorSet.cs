/*
 * Holds an entry name paired with its chosen color set.
 */
namespace LMZa
{
	public class ClassColorPatternEditorSet
	{
		public string EntryName;
		public LMZaColor.ColorSet PatternNo;
	}
}
