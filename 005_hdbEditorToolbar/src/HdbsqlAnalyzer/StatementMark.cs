/*
 * Line categories that HdbsqlStatements assigns to each editor line and reads to group lines into
 * statements.
 */
namespace hdbEditorToolbar.HdbsqlAnalyzer
{
    public enum StatementMark
    {
        STR_COMMENT_BEGIN = 0,
        STR_COMMENT_END = 1,
        WEEK_COMMENT = 2,
        MUTILINE = 3,
        STATEMENT_END = 4,
        EMPTY = 5,
        BLK_END = 6,
        BLK_BEGIN = 7,
        BLK_END_STR = 8,
    }
}
