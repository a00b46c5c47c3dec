// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): further enumerations 016's screens set.
namespace Janus.Windows.GridEX
{
	public enum ButtonAppearance { Regular, Flat, XP, Traditional, System }
	public enum GroupTotals { Default, Never, Always, Auto, Automatic, ExpandedGroup, ExpandedGroups, ExpandedInGroupHeader, ExpandedTotals, GroupAndChilds, Inherit, Separate, VisibleRecords, ExpandedGroupOnly, BelowDetails }
	public enum GroupMode { Default, Expanded, Collapsed }
	public enum EnterKeyBehavior { None, NextCell, TabToNextCell, TabToNextColumn }
	public enum TabKeyBehavior { NextControl, NextCell, ColumnNavigation }
	public enum EditTarget { Value, Text, Editor, Cell, CalendarControl }
	public enum TextAlignment { Empty, Near, Center, Far }
	public enum CellLayoutMode { UseColumns, UseColumnSets, DynamicCellLayout }
	public enum FormatMode { Automatic, UseIFormattable, UseStringFormat }
}
