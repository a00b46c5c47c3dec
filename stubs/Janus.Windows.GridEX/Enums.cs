// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): the enumerations its callers use.
namespace Janus.Windows.GridEX
{
	public enum AggregateFunction { None, Count, Sum, Avg, Max, Min, ValueCount }
	public enum EditType { NoEdit, TextBox, DropDownList, Combo, Calendar, CalendarCombo, CheckBox, Spin, MultiColumnDropDown, MultiColumnCombo, Custom, Default, MaskEdit, CalendarDropDown }
	public enum View { Table, CardView, SingleCard, GroupByBox }
	public enum RowType { Record, NewRecord, GroupHeader, GroupFooter, TotalRow, FilterRow, Unknown, TableFooter }
	public enum ConditionOperator { Equal, NotEqual, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo, Contains, BeginsWith, EndsWith, Between, IsEmpty, NotIsEmpty }
	public enum FitColumnsMode { NoFit, SizingColumns, Zooming }
	public enum TriState { Empty, True, False }
	public enum InheritableBoolean { Default, True, False }
	public enum NewRowPosition { TopRow, BottomRow, BeforeFirstRow, AfterRow, AfterCurrentRow, AboveRecords }
	public enum SelectionMode { SingleSelection, MultipleSelection, MultipleSelectionSameTable, MultipleRow, One }
	public enum ThemedArea { None, ScrollBars, EditControls, Headers, GroupByBox, TreeGliphs, ControlBorder, Cards, CheckBoxes, Default, All }
	public enum BorderStyle { None, Flat, Sunken, Raised, RaisedLight, SunkenLight, FixedSingle, Default, FlatBorder }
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
