/*
 * Sender-plus-arguments delegates for column and summary row formatting events.
 */
namespace etier.report
{
    public delegate void FormatColumnHandler(object sender, FormatColumnEventArgs e);

    public delegate void FormatSummaryRowHandler(object sender, FormatSummaryRowEventArgs e);
}
