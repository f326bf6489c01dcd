/*
 * Models an SQL grammar as a tree of nodes that grows on demand, and works out which words or
 * rules may come next. A node is either a rule, built from an HdbsqlContext value, or a literal
 * word, built from a string, which is always a leaf. LoadList creates a rule's children from one
 * large switch the first time they are needed. Each child keeps its parent, a style (VITAL,
 * OPTIONAL, ALTERNATIVE, DUPLICATE) and a visited flag set through SetVisited.
 * FindAvailableChildContexts reads those flags inside one rule, FindAvailableVitalChildrenContexts
 * climbs to parents while only optional candidates remain, and Travel walks the reachable grammar
 * once per rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Controls;
using System.Windows;
using HXEToolBox.EditorExtension;

namespace HXEToolBox.EditorExtension.HdbsqlContext
{
    /// <summary>
    /// Each instance is one position in the grammar, not a shared rule definition. LoadList gives
    /// every rule node its own child objects, so visited flags set on one branch never show on
    /// another branch that uses the same rule. Nodes are compared by reference throughout, for
    /// example when a hint or a sibling is looked up.
    /// </summary>
    public class HdbsqlContextNode
    {
        /// <summary>
        /// Children of a rule node, in grammar order. It is null until LoadList runs and an empty
        /// array for leaves. ContextList, IsLeafNode and PartialLoad all trigger that load before
        /// they read it.
        /// </summary>
        internal IEnumerable<HdbsqlContextNode> m_list = null;
        /// <summary>
        /// Role of this node inside its parent's rule. The string constructor and the private
        /// constructor set it; the public constructor leaves it at the enum's default value.
        /// </summary>
        internal ContextNodeStyle m_style;
        /// <summary>
        /// Set from outside through SetVisited, and copied from a visited rule to its first child
        /// by PartialLoad. Used and FindAvailableChildContexts read it to decide which parts have
        /// already been consumed.
        /// </summary>
        private bool m_nodeVisited = false;
        /// <summary>
        /// Guards LoadList so children are built once. A second build would replace m_list with new
        /// objects and drop every visited flag and every deeper subtree already attached.
        /// </summary>
        private bool m_listLoaded = false;
        /// <summary>
        /// DUMMY marks literal word nodes. It also appears as a textless rule part, as in ASTERISK
        /// and OPTION_STRING_LIST. IsToken, IsVital and FindAvailableChildContexts all treat DUMMY
        /// specially.
        /// </summary>
        private HdbsqlContext m_context = HdbsqlContext.DUMMY;
        /// <summary>
        /// Text of a literal word. Only the string constructor sets it, so rule nodes and DUMMY
        /// parts built from a context keep null here.
        /// </summary>
        private string m_content = null;
        /// <summary>
        /// Owner of this node. It is null for a root made by the public constructor or by
        /// DefaultContext, and ParentContexts, Parents and the upward climb in
        /// FindAvailableVitalChildrenContexts all stop there.
        /// </summary>
        private HdbsqlContextNode m_parent;
        /// <summary>
        /// Leftmost word of this subtree, found by following the first child at each level,
        /// whatever that child's style. A word node points at itself. It stays null when the chain
        /// ends at a textless leaf such as IDENTIFIER, so COLUMN_NAME never gets one.
        /// </summary>
        internal HdbsqlContextNode m_leftLeaf = null;
        /// <summary>
        /// Index of the last VITAL child, set at the end of LoadList. Used calls IsLeafNode before
        /// reading it, and that call loads the list first, so Used does not see the initial 0.
        /// </summary>
        internal int m_rightVitalNodeIndex;
        /// <summary>
        /// Builds this node's children from the grammar rule named by m_context, once. Each case
        /// creates fresh nodes with this node as parent, so a rule used in many places gets
        /// separate children at each place. Rule children stay empty until something asks for them,
        /// which keeps recursive rules finite. EXPRESSION leads through SUBQUERY_2,
        /// SELECT_STATEMENT, SUBQUERY and FROM_CLAUSE back to EXPRESSION, and only the levels
        /// actually reached are ever built.
        /// </summary>
        internal void LoadList()
        {
            // Returning early keeps the existing child objects, and with them any visited flags,
            // when ContextList, IsLeafNode or PartialLoad asks for the load again.
            if (m_listLoaded) return;
            // Each case lists a rule's parts from left to right. Word parts use the string
            // constructor and become leaves; rule parts use the private constructor and load
            // later. The styles are interpreted by the methods below: Used looks only at VITAL,
            // while FindAvailableChildContexts treats every style except OPTIONAL alike and skips
            // the rest of an ALTERNATIVE run after a chosen member.
            switch (m_context)
            {
                case HdbsqlContext.ALL_DISTINCT:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_14, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.ASSOCIATED_TABLE_EXPRESSION:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(":", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_30, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.ASTERISK:
                    // The single part is a DUMMY node built from a context. It has no text, so
                    // IsToken never matches it, and its tip text falls back to "DUMMY".
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.DUMMY, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.COLLECTION_DERIVED_TABLE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("unnest", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.COLLECTION_VALUE_EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_26, this,ContextNodeStyle.DUPLICATE),            new HdbsqlContextNode("with", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("ordinality", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("as", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.TABLE_ALIAS, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.DERIVED_COLUMN_LIST, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.COLLECTION_VALUE_EXPRESSION:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("array", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_28, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.COLUMN_ALIAS:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.COLUMN_LIST_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_4, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.COLUMN_NAME:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.COMPARISON_PREDICATE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_38, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_39, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_40, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.COMPILEUNIT:
                    // The only part is DUPLICATE, so LoadList finds no VITAL child and
                    // m_rightVitalNodeIndex stays -1. Used therefore returns false for a compile
                    // unit whether or not it was visited.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.STATEMENT, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.CONDITION:
                    // All five parts are alternatives, and PREDICATE appears twice. With nothing
                    // visited, FindAvailableChildContexts offers only IMPLICITRULE_35, the first
                    // of the run. Travel tests and expands at most the first PREDICATE here, since
                    // the second has a context it has already recorded.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_35, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_36, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_37, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.PREDICATE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.PREDICATE, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.CUSTOM_TEST:
                    // After "insert", "into" and "test" are visited, with no hint, the search
                    // stops at the unvisited "values" (index 3) and starts after index 2. The scan
                    // then returns just ["values"], because the first non-optional part ends it,
                    // so "value" is not offered alongside it.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("insert", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("into", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("test", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("values", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("value", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("1", this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.DATABASE_NAME:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.DERIVED_COLUMN_LIST:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_29, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.DUMMY:
                    // A word node has the DUMMY context and lands here, which is what makes every
                    // word a leaf.
                    m_list = (new HdbsqlContextNode[]{});
                    break;
                case HdbsqlContext.EXIST_PREDICATE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("not", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("exists", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.EXPRESSION:
                    // Eight alternatives. With nothing visited, FindAvailableChildContexts returns
                    // only TABLE_REF, the first of them. SUBQUERY_2 leads back to this rule
                    // through SELECT_STATEMENT and FROM_CLAUSE.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.TABLE_REF, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY_2, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.JOINED_TABLE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.COLLECTION_DERIVED_TABLE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.ASSOCIATED_TABLE_EXPRESSION, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.FUNCTION_REFERENCE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.JSON_COLLECTION_TABLE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.TABLE_VARIABLE, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.EXPRESSION_GROUPING_SET:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.GROUPING_SET, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.EXPRESSION_LIST:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_43, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.FOR_UPDATE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("for", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("update", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_5, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.WAIT_NOWAIT, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.FOR_XML:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("for", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("xml", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.OPTION_STRING_LIST, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.RETURNS_CLAUSE, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.FROM:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("from", this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.FROM_CLAUSE:
                    // FROM is a separate rule that wraps the word, so the leftmost word of
                    // FROM_CLAUSE is still "from", found two levels down by PartialLoad.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.FROM, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_22, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.FUNCTION_NAME:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_34, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.FUNCTION_REFERENCE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.FUNCTION_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_31, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.GROUPING_EXPRESSION:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION_LIST, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.ORDER_BY_CLAUSE, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.GROUPING_EXPRESSION_LIST:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.GROUPING_EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_54, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.GROUPING_SET:
                    // "with" appears three times as a VITAL part, each followed by an optional
                    // word. The last VITAL part is GROUPING_EXPRESSION_LIST at index 13, so that
                    // is the only part Used checks for this rule.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_45, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_46, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_48, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("with", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("subtotal", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("with", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("balance", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("with", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("total", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_49, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_50, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_51, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_53, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.GROUPING_EXPRESSION_LIST, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.GROUP_BY_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("group", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("by", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.GROUP_BY_EXPRESSIOTN_LIST, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.GROUP_BY_EXPRESSIOTN_LIST:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION_GROUPING_SET, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_44, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.HAVING_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("having", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.CONDITION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.HINT:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.HINT_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("with", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("hint", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.HINT_ELEMENT, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_70, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.HINT_ELEMENT:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.HINT, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.HINT_WITH_PARAMETERS, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.HINT_WITH_PARAMETERS:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_74, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_76, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_78, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IDENTIFIER:
                    // IDENTIFIER is a leaf without text. IsVital leaves it out of Travel's visited
                    // list, so Travel tests every IDENTIFIER child it meets and not only the first
                    // one.
                    m_list = (new HdbsqlContextNode[]{});
                    break;
                case HdbsqlContext.IMPLICITRULE_0:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.FOR_UPDATE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.FOR_XML, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.TIME_TRAVEL, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_1:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.SET_OPERATOR, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_10:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_9, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("nvarchar", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("clob", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("nclob", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_11:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("commit", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("id", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_12:
                    // Two alternatives followed by a VITAL IDENTIFIER. m_rightVitalNodeIndex is 2,
                    // and with nothing visited FindAvailableChildContexts offers only
                    // IMPLICITRULE_11.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_11, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("utctimestamp", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_13:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("top", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_14:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("all", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("distinct", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_15:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.SELECT_ITEM, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_16:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(".", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_17:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.ASTERISK, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_18:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("as", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.COLUMN_ALIAS, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_19:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.DATABASE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(".", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_2:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.SET_OPERATOR, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_1, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_20:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.SCHEMA_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(".", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_21:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_19, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_20, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_22:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_23:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("as", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.TABLE_ALIAS, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_24:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.PARTITION_NUMBER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_25:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("bernoulli", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("system", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_26:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.COLLECTION_VALUE_EXPRESSION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_27:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_28:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_27, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_29:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_3:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.WITH_LIST_ELEMENT, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_30:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(".", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_31:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.PROC_ARG_LIST, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.OPT_PARAMETER_KEY_VALUE_LIST, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_32:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.DATABASE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(".", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_33:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.SCHEMA_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(".", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_34:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_32, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_33, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_35:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.PREDICATE, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("or", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.PREDICATE, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_36:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.PREDICATE, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("and", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.PREDICATE, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_37:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("not", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.PREDICATE, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_38:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("=", this, ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("!=", this, ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("<>", this, ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(">", this, ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("<", this, ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(">=", this, ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("<=", this, ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_39:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("any", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("some", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("all", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_4:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_40:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION_LIST, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_41:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION_LIST, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_42:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("escape", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_43:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_44:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION_GROUPING_SET, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_45:
                    // "grouping" is VITAL and the three words after it are alternatives. With the
                    // hint "sets", the index runs to "cube" at 3, the end of the run, and nothing
                    // is left to offer inside this rule.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("grouping", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("sets", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("rollup", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("cube", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_46:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("best", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.INTEGER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_47:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("offset", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_48:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("limit", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_47, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_49:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("text_filter", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_5:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("of", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.UPDATE_COLUMN_NAME_LIST, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_50:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("fill", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("up", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("sort", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("matches", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("to", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("top", this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_51:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("structured", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("result", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("with", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("overview", this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_52:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("prefix", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_53:
                    // With the already visited "multiple" passed as the hint, the index stays at 1
                    // because "resultsets" is not an alternative. The search starts at 2, the step
                    // back is skipped since index 1 is visited, and the result is ["resultsets"].
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_52, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("multiple", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("resultsets", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_54:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.GROUPING_EXPRESSION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_55:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("offset", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_56:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("as", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY_ALIAS, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_57:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("all", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("distinct", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_58:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("union", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_57, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_59:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("intersect", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("distinct", this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_6:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_60:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("except", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("distinct", this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_61:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("left", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("right", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("full", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_62:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("inner", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_61, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_63:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.POSITION, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_64:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("nulls", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_65:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("first", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("last", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_66:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_64, this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_65, this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_67:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.JOIN_TYPE, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("join", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("on", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.PREDICATE, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_68:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("cross", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("join", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_69:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("+", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("-", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_7:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("wait", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_70:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.HINT_ELEMENT, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_71:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("route", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("to", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_72:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("no", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_71, this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_73:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.VOLUMN_ID, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_74:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_72, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.VOLUMN_ID, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_73, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_75:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(",", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_76:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("route_by", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("route_by_cardinality", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_75, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_77:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("0", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("1", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_78:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("data_transfer_cost", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_77, this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IMPLICITRULE_8:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("columnstyle", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("format", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("header", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("incremental", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("nullstyle", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("root", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("rowname", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("schemaloc", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("table_name", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("targetns", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.IMPLICITRULE_9:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("varchar", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.INTEGER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.INTEGER:
                    // The optional sign comes first, so PartialLoad follows it. INTEGER's leftmost
                    // word is "+", which becomes its tip text, and IsParentOf(node, "+") is true
                    // for it.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_69, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.IN_PREDICATE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("not", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("in", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_41, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.JOINED_TABLE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_67, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_68, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.JOIN_TYPE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_62, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("outer", this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.JSON_COLLECTION_TABLE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.LIKE_PREDICATE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("not", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("like", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_42, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.LIMIT:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("limit", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_55, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.NULL_PREDICATE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("is", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("not", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("null", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.OPTION_STRING_LIST:
                    // The DUMMY parts are textless VITAL leaves. The last one, at index 6, is the
                    // part Used checks for this rule.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.DUMMY, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_8, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.DUMMY, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("=", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.DUMMY, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.DUMMY, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.OPT_PARAMETER_KEY_VALUE_LIST:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.ORDER_BY_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("order", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("by", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.ORDER_BY_EXPRESSION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.ORDER_BY_EXPRESSION:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_63, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.ORDER_TYPE, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_66, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.ORDER_TYPE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("asc", this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("desc", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.PARTITION_NUMBER:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.PARTITION_RESTRICTION:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("partition", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.PARTITION_NUMBER, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_24, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.POSITION:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.PREDICATE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.COMPARISON_PREDICATE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.RANGE_PREDICATE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IN_PREDICATE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.EXIST_PREDICATE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.LIKE_PREDICATE, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.NULL_PREDICATE, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.PROC_ARG_LIST:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.QUERY_NAME:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.RANGE_PREDICATE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("not", this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("between", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode("and", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.EXPRESSION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.RETURNS_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("returns", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.RETURN_TYPES, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.RETURN_TYPES:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_10, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.SCHEMA_NAME:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.SELECT_CLAUSE:
                    // With only "select" visited and no hint, the start is index 0 and the scan
                    // returns [IMPLICITRULE_13, ALL_DISTINCT, SELECT_LIST]: the two unvisited
                    // optional parts and then the first VITAL part.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("select", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_13, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.ALL_DISTINCT, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.SELECT_LIST, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.SELECT_ITEM:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_16, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_17, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_18, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.SELECT_LIST:
                    // m_rightVitalNodeIndex is 0 here, because the DUPLICATE tail is not VITAL.
                    // Used is therefore true once SELECT_ITEM is visited, whether or not any
                    // IMPLICITRULE_15 follows.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.SELECT_ITEM, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_15, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.SELECT_STATEMENT:
                    // With nothing visited and no hint, the optional WITH_CLAUSE is skipped while
                    // the start is located. The scan then returns [WITH_CLAUSE, SUBQUERY]. Because
                    // the first part is WITH_CLAUSE, the leftmost word here is "with", not
                    // "select".
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.WITH_CLAUSE, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_0, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.HINT_CLAUSE, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.SET_OPERATOR:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_58, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_59, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_60, this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.START_WORD:
                    // Root rule that DefaultContext builds. Its single VITAL part,
                    // SELECT_STATEMENT, is where the climbs in FindAvailableVitalChildrenContexts
                    // end.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.SELECT_STATEMENT, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.STATEMENT:
                    // With nothing visited, only START_WORD is offered. The trailing ";" is the
                    // only VITAL part, so m_rightVitalNodeIndex is 2.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.START_WORD, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(HdbsqlContext.CUSTOM_TEST, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode(";", this, ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.SUBQUERY:
                    // With "select" and "from" consumed and no hint, the start is after index 1.
                    // All six remaining parts are optional, so the scan returns every one of them,
                    // and FindAvailableVitalChildrenContexts goes on to the parent.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.SELECT_CLAUSE, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.FROM_CLAUSE, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.WHERE_CLAUSE, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.GROUP_BY_CLAUSE, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.HAVING_CLAUSE, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_2, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.ORDER_BY_CLAUSE, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.LIMIT, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.SUBQUERY_2:
                    // This rule closes the recursive loop back to SELECT_STATEMENT. Only the lazy
                    // loading keeps the tree finite, since each level is built only when reached.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.SELECT_STATEMENT, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_56, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.SUBQUERY_ALIAS:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.TABLE_ALIAS:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.TABLE_NAME:
                    // LeftLeaf follows the optional qualifier down through IMPLICITRULE_21,
                    // IMPLICITRULE_19 and DATABASE_NAME to IDENTIFIER, so TABLE_NAME has no
                    // leftmost word. GetTipText handles TABLE_NAME separately.
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_21, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.TABLE_REF:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.TABLE_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.PARTITION_RESTRICTION, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_23, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.TABLE_SAMPLE_CLAUSE, this,ContextNodeStyle.OPTIONAL)});
                    break;
                case HdbsqlContext.TABLE_SAMPLE_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("tablesample", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_25, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.TABLE_VARIABLE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.TIME_TRAVEL:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("as", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode("of", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_12, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.TOP_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("top", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.UPDATE_COLUMN_NAME_LIST:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.COLUMN_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_6, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.VOLUMN_ID:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IDENTIFIER, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.WAIT_NOWAIT:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_7, this,ContextNodeStyle.ALTERNATIVE),            new HdbsqlContextNode("nowait", this,ContextNodeStyle.ALTERNATIVE)});
                    break;
                case HdbsqlContext.WHERE_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("where", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.CONDITION, this,ContextNodeStyle.VITAL)});
                    break;
                case HdbsqlContext.WITH_CLAUSE:
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode("with", this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.WITH_LIST_ELEMENT, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.IMPLICITRULE_3, this,ContextNodeStyle.DUPLICATE)});
                    break;
                case HdbsqlContext.WITH_LIST_ELEMENT:
                    // With QUERY_NAME visited and no hint, the search stops at the VITAL "as" and
                    // starts at index 1. It returns [COLUMN_LIST_CLAUSE, "as"].
                    m_list = (new HdbsqlContextNode[]{            new HdbsqlContextNode(HdbsqlContext.QUERY_NAME, this,ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.COLUMN_LIST_CLAUSE, this,ContextNodeStyle.OPTIONAL),            new HdbsqlContextNode("as", this, ContextNodeStyle.VITAL),            new HdbsqlContextNode(HdbsqlContext.SUBQUERY, this,ContextNodeStyle.VITAL)});
                    break;
                default:
                    // A context with no case gets no parts and is treated as a leaf, the same as
                    // DUMMY and IDENTIFIER.
                    m_list = (new HdbsqlContextNode[]{});
                    break;
            }
            // PartialLoad calls IsLeafNode right after LoadList, and IsLeafNode calls PartialLoad
            // while this flag is false. Without setting it here, the two methods would call each
            // other without end.
            m_listLoaded = true;
            // This leaves m_rightVitalNodeIndex at the index of the last VITAL child, which Used()
            // scans from. When no child is VITAL, or the list is empty, it is -1.
            m_rightVitalNodeIndex = -1;
            for (int i = 0; i < m_list.Count(); i++)
            {
                // Compares m_style, so ALTERNATIVE and DUPLICATE children never count. SELECT_LIST
                // ends at 0 (its SELECT_ITEM), and CONDITION, made only of alternatives, ends at
                // -1.
                if (m_list.ElementAt(i).m_style.Equals(ContextNodeStyle.VITAL))
                    m_rightVitalNodeIndex = i;
            }
        }


        /// <summary>
        /// Loads on first read. PartialLoad leaves the field null when the leftmost chain ends at a
        /// textless leaf, so on such a node every read runs PartialLoad again.
        /// </summary>
        internal HdbsqlContextNode LeftLeaf
        {
            get { if (m_leftLeaf == null) PartialLoad(); return m_leftLeaf; }
            private set { m_leftLeaf = value; }
        }

        /// <summary>
        /// Children of this node. The first access loads them through PartialLoad, which also loads
        /// the leftmost chain beneath.
        /// </summary>
        public IEnumerable<HdbsqlContextNode> ContextList
        {
            get { if (m_list == null) PartialLoad(); return m_list; }
        }
        /// <summary>
        /// True when the rule has no parts. Every word node, every IDENTIFIER and every DUMMY part
        /// built from a context is a leaf.
        /// </summary>
        public bool IsLeafNode()
        {
            // Calling PartialLoad rather than LoadList means that asking whether a node is a leaf
            // also loads its first-child chain and copies its visited flag one level down at each
            // step.
            if (!m_listLoaded)
                PartialLoad();
            return m_list == null || m_list.Count() == 0;
        }


        internal HdbsqlContextNode(string content, HdbsqlContextNode parent, ContextNodeStyle style = ContextNodeStyle.VITAL)
        {
            // All words share the DUMMY context, so word nodes differ only in m_content.
            this.m_context = HdbsqlContext.DUMMY;
            this.m_content = content;
            this.m_style = style;
            m_nodeVisited = false;
            m_listLoaded = false;
            this.m_parent = parent;
            // A word is its own leftmost word. This is the value that rules copy upward in
            // PartialLoad, and it lets IsParentOf work on a word directly.
            this.m_leftLeaf = this;
        }
        /// <summary>
        /// Used only inside LoadList. m_leftLeaf stays null until PartialLoad fills it.
        /// </summary>
        private HdbsqlContextNode(HdbsqlContext context, HdbsqlContextNode parent, ContextNodeStyle style = ContextNodeStyle.VITAL)
        {
            this.m_context = context;
            this.m_style = style;
            this.m_parent = parent;
            m_nodeVisited = false;
            m_listLoaded = false;
        }
        /// <summary>
        /// Collects the contexts of the ancestors, stopping at the root or at the first context
        /// already seen. For a node whose ancestors, nearest first, are FROM_CLAUSE, SUBQUERY,
        /// SELECT_STATEMENT, SUBQUERY_2, EXPRESSION, FROM_CLAUSE and so on, the result holds the
        /// first five, and nothing above the repeated FROM_CLAUSE is included. A root gives an
        /// empty list.
        /// </summary>
        public List<HdbsqlContext> ParentContexts()
        {
            HashSet<HdbsqlContext> contexts = new HashSet<HdbsqlContext>();
            for (HdbsqlContextNode p = this; p.Parent() != null; p = p.Parent())// Root's parent is NULL
                if (!contexts.Add(p.Parent().Context()))// if this context has already been stored
                    break;
            // The list is made from a HashSet, so its order is not guaranteed to match the order
            // of the walk.
            return contexts.ToList();
        }
        /// <summary>
        /// True only for literal word nodes whose text matches the token; a DUMMY built from a
        /// context has no text and matches nothing. The comparison uses the current culture and
        /// ignores case, so "SELECT" matches "select".
        /// </summary>
        internal static bool IsToken(HdbsqlContextNode node, string token)
        {
            return node.Context().Equals(HdbsqlContext.DUMMY) && string.Equals(node.m_content, token, StringComparison.CurrentCultureIgnoreCase);
        }
        //Create real tree nodes
        public HdbsqlContextNode(HdbsqlContext context)
        {
            // Makes a root: no parent, and no style set, so m_style keeps the enum default.
            // Parents, ParentContexts and the upward climbs end at this node.
            this.m_context = context;
            m_nodeVisited = false;
            m_listLoaded = false;
        }
        /// <summary>
        /// True when node's subtree starts with the word token, compared case-insensitively under
        /// the current culture. The leftmost word comes from the first part at every level, even an
        /// optional one, so ORDER_BY_CLAUSE starts with "order" and SELECT_STATEMENT with "with".
        /// Nodes whose chain ends at IDENTIFIER have no leftmost word and return false.
        /// </summary>
        internal static bool IsParentOf(HdbsqlContextNode node, string token)
        {
            // Reading LeftLeaf runs PartialLoad when needed, so this check can load node's
            // leftmost chain.
            return node.LeftLeaf != null && node.LeftLeaf.m_content.Equals(token, StringComparison.CurrentCultureIgnoreCase);
        }
        /// <summary>
        /// Walks every node reachable from this one, depth first with an explicit stack, and
        /// returns the children for which criteria(child, condition) is true; this node itself is
        /// never tested. Children are built through ContextList as the walk passes. Passing IsToken
        /// finds word nodes equal to condition, and passing IsParentOf finds rules whose leftmost
        /// word it is.
        /// </summary>
        internal ICollection<HdbsqlContextNode> Travel(string condition, Func<HdbsqlContextNode, string, bool> criteria)
        {
            List<HdbsqlContextNode> nodes = new List<HdbsqlContextNode>();
            // Contexts already pushed. A later child with a recorded context is neither tested nor
            // expanded. Each rule context is therefore expanded at most once, apart from the
            // root's, which is never recorded and may be expanded a second time; that limit is
            // what ends the walk on the recursive grammar.
            List<HdbsqlContext> visitedContexts = new List<HdbsqlContext>();
            Stack<HdbsqlContextNode> stack = new Stack<HdbsqlContextNode>();
            stack.Push(this);
            while (stack.Count != 0)
            {
                HdbsqlContextNode rootNode = stack.Pop();
                // Any exception while expanding one node, such as one thrown by criteria, reaches
                // the caller, so a walk is never cut short without a sign.
                if (rootNode.ContextList == null)
                    continue;
                foreach (HdbsqlContextNode child in rootNode.ContextList)
                {
                    if (!visitedContexts.Contains(child.Context()))
                    {
                        // Word and IDENTIFIER children are tested every time they are met, because
                        // their contexts are never recorded. Rule children are tested only the
                        // first time their context appears.
                        if (criteria(child, condition))
                            nodes.Add(child);
                        // IsVital keeps DUMMY and IDENTIFIER out of the list. Otherwise the first
                        // word met would hide every other word, since all words share the DUMMY
                        // context.
                        if (child.IsVital())
                            visitedContexts.Add(child.Context());
                        // Leaves are pushed as well; popping one only loads its empty child list.
                        stack.Push(child);
                    }
                }
            }
            // The result can hold many word nodes with the same text, one for each place they
            // occur in the expanded rules, but at most one node for each rule context.
            return nodes;
        }

        /// <summary>
        /// Decides by context, not by m_style. It is true for every node whose context is neither
        /// DUMMY nor IDENTIFIER, even one that is OPTIONAL in its parent.
        /// </summary>
        private bool IsVital()
        {
            return !m_context.Equals(HdbsqlContext.DUMMY) && !m_context.Equals(HdbsqlContext.IDENTIFIER);
        }


        /// <summary>
        /// Returns every ancestor from the parent up to the root, nearest first. Unlike
        /// ParentContexts, it keeps repeated rules and always runs to the root.
        /// </summary>
        internal IEnumerable<HdbsqlContextNode> Parents()
        {
            List<HdbsqlContextNode> parents = new List<HdbsqlContextNode>();
            for (HdbsqlContextNode pr = this.Parent(); pr != null; pr = pr.Parent())
                parents.Add(pr);
            return parents;
        }


        /// <summary>
        /// A leaf counts as used once it is visited. A rule counts as used once it is visited
        /// itself, or once its last VITAL child is visited; the children after it may be skipped.
        /// </summary>
        public bool Used()
        {
            // IsLeafNode also loads the list, so m_rightVitalNodeIndex is set before the checks
            // below read it.
            if (IsLeafNode())
                return m_nodeVisited;
            // ORDER_TYPE, whose only parts are the alternatives asc and desc, returns false here
            // even after it is marked visited, because this check comes before the visited flag is
            // read.
            if (m_list == null|| m_rightVitalNodeIndex<0/*This node does not have any vital child but at least more than one optional children, never visited*/)
                return false;
            if (m_nodeVisited)
                return true;
            // Starting at the last VITAL child means exactly one VITAL child is tested.
            // ORDER_BY_CLAUSE has "order", "by" and ORDER_BY_EXPRESSION, all VITAL, so its index
            // is 2, and it counts as used once ORDER_BY_EXPRESSION is visited, even if "order" and
            // "by" are not.
            for (int i = m_rightVitalNodeIndex; i < m_list.Count(); i++)
                if (!m_list.ElementAt(i).m_nodeVisited && m_list.ElementAt(i).m_style.Equals(ContextNodeStyle.VITAL))
                    return false;
            return true;
        }


        internal HdbsqlContextNode Parent()
        {
            return m_parent;
        }
        public HdbsqlContext Context()
        {
            return m_context;
        }
        /// <summary>
        /// Marks this node as consumed or not. The flag reaches the first child only when
        /// PartialLoad runs its body on this node. After the first load that happens only while
        /// m_leftLeaf is null or the node is DUMMY, so otherwise the children keep their own flags.
        /// </summary>
        public void SetVisited(bool flag = true)
        {
            this.m_nodeVisited = flag;
        }
        /// <summary>
        /// Lists what may come next from this node, widening to ancestors until a candidate that is
        /// not OPTIONAL is found. Take ORDER_BY_EXPRESSION under ORDER_BY_CLAUSE, SUBQUERY,
        /// SELECT_STATEMENT and a START_WORD root, with only its first part visited. It offers
        /// ORDER_TYPE and IMPLICITRULE_66, ORDER_BY_CLAUSE adds nothing after its last part,
        /// SUBQUERY adds LIMIT, SELECT_STATEMENT adds IMPLICITRULE_0 and HINT_CLAUSE, and the root
        /// adds nothing and ends the climb with five optional candidates.
        /// </summary>
        public IEnumerable<HdbsqlContextNode> FindAvailableVitalChildrenContexts(HdbsqlContextNode hint = null)
        {
            // ToList gives a list of its own, so the ancestors' candidates can be appended to it.
            var contexts = FindAvailableChildContexts(hint).ToList();
            // A DUMMY node gets an empty list from FindAvailableChildContexts, so the result is
            // just [this] and no climb takes place.
            if (m_context.Equals(HdbsqlContext.DUMMY))
            {
                contexts.Add(this);
                return contexts;
            }
            // HasVitalNodes counts ALTERNATIVE and DUPLICATE parts as well, so a single offered
            // alternative is enough to stop here.
            if (HasVitalNodes(contexts))
                return contexts;
            // While only optional nodes have been found, each ancestor in turn adds what may
            // follow. The hint passed is the ancestor's child on the way up, matched by reference,
            // so each ancestor continues after that child. The climb ends at the root, whose
            // parent is null, even if nothing non-optional was found.
            for (HdbsqlContextNode p = this; p.Parent() != null && !HasVitalNodes(contexts); p = p.Parent())
                contexts.AddRange(p.Parent().FindAvailableChildContexts(p));
            return contexts;


        }


        /// <summary>
        /// Finds the next part of the parent's rule, whatever its style, and asks that part for its
        /// own candidates with no hint. For FROM_CLAUSE in SUBQUERY, the next part is WHERE_CLAUSE,
        /// which yields ["where"] when nothing is visited. For the last part of a rule, the node
        /// itself is asked instead.
        /// </summary>
        public IEnumerable<HdbsqlContextNode> FindAvailableVitalSiblingContexts(HdbsqlContextNode hint = null)
        {
            //m_parent can only be null when m_context is START_WORD
            HdbsqlContextNode next=m_parent.YoungerSibling(this);
            return next.FindAvailableVitalChildrenContexts();
        }
        /// <returns>Returns target itself if target has no sibling, or its youngest sibling, is in the same position with target if it is.</returns> 
        private HdbsqlContextNode YoungerSibling(HdbsqlContextNode target)
        {
            // Finds the target by reference. If the target is not among the children, i ends at
            // Count, the increment takes it past the end, and the target itself is returned.
            int i = 0;
            for (i = 0; i < m_list.Count(); i++)
                if (m_list.ElementAt(i).Equals(target))
                    break;
            i++;
            if (i < m_list.Count())
                return m_list.ElementAt(i);
            return target;
        }


        /// <summary>
        /// True as soon as one node is anything but OPTIONAL, so VITAL, ALTERNATIVE and DUPLICATE
        /// nodes all count. An empty list gives false, so a rule that offers nothing also makes
        /// FindAvailableVitalChildrenContexts climb to the parent.
        /// </summary>
        private bool HasVitalNodes(List<HdbsqlContextNode> contexts)
        {
            foreach (HdbsqlContextNode n in contexts)
                if (!n.IsOptional())
                    return true;
            return false;
        }


        /// <summary>
        /// Lists the children that may come next in this rule. Nothing is returned for DUMMY nodes.
        /// Without a hint, it starts after the last non-optional child already visited. With a
        /// hint, it starts after the child that is the same object as the hint, or after the run of
        /// alternatives that hint is one of. Note that
        /// ALTERNATIVE and DUPLICATE count as non-optional here, just like VITAL.
        /// </summary>
        public IEnumerable<HdbsqlContextNode> FindAvailableChildContexts(HdbsqlContextNode hint = null)
        {
            List<HdbsqlContextNode> ret = new List<HdbsqlContextNode>();
            // This also covers DUMMY parts built from a context, such as the one under ASTERISK,
            // not just word nodes.
            if (m_context.Equals(HdbsqlContext.DUMMY))//Dummy word nested in this context
                return ret;
            // The list is loaded through PartialLoad, which also loads the chain of first children
            // below this node.
            if (m_list == null)
            {
                if (!m_listLoaded)
                    PartialLoad();
                else
                    return null;
            }
            // Index of the part after which the search starts; -1 means the search starts at the
            // first part.
            int leftVitalNodeIndex = -1;
            // Without a hint, the starting point comes from the visited flags. OPTIONAL parts are
            // ignored while locating it, each visited non-optional part moves the index forward,
            // and the first non-optional part not yet visited ends the search.
            if (hint == null)
            {
                //Find last valid child node index(from 0) where the left node is either vital or already visited
                for (int i = 0; i < m_list.Count(); i++)
                {
                    HdbsqlContextNode node = m_list.ElementAt(i);
                    if (!node.IsOptional())
                        if (!node.m_nodeVisited)
                            break;
                        else
                            leftVitalNodeIndex = i;
                }
            }
            else
            {
                // With a hint, the visited flags play no part in choosing the start. A hint that
                // is not one of these children leaves the index at -1, so the search starts at the
                // first part, just as it does when nothing has been visited.
                for (int i = 0; i < m_list.Count(); i++)
                {
                    if (m_list.ElementAt(i) == hint)
                    {
                        // For IMPLICITRULE_10 with the hint IMPLICITRULE_9, the loop below moves
                        // the index to 3, the last of four alternatives, so nothing is left to
                        // offer in this rule.
                        leftVitalNodeIndex = i;
                        // A chosen alternative is followed by what comes after its run of
                        // alternatives, not by the other choices.
                        while (hint.m_style.Equals(ContextNodeStyle.ALTERNATIVE) && leftVitalNodeIndex + 1 < m_list.Count() && m_list.ElementAt(leftVitalNodeIndex + 1).m_style.Equals(ContextNodeStyle.ALTERNATIVE))
                            leftVitalNodeIndex++;
                        break;
                    }

                }
            }
            // Moves from the last consumed part to the first candidate.
            leftVitalNodeIndex++;
            // When the next child is a plain word and the child before it has not been consumed
            // yet, the index steps back by one, so that child is offered first. For ORDER_BY_CLAUSE
            // with "order" visited, 0 becomes 1 and the result is ["by"]. The index > 0 guard
            // keeps the index from ever going to -1.
            if (leftVitalNodeIndex > 0 && leftVitalNodeIndex < m_list.Count() && m_list.ElementAt(leftVitalNodeIndex).IsLeafNode() && !m_list.ElementAt(leftVitalNodeIndex - 1).m_nodeVisited)
            {
                leftVitalNodeIndex--;
            }


            // Collects unvisited OPTIONAL parts and stops at the first part of any other style,
            // which is included. A run of alternatives therefore yields only its first member, and
            // a visited OPTIONAL part is skipped without stopping the scan.
            while (leftVitalNodeIndex < m_list.Count())
            {
                HdbsqlContextNode node = m_list.ElementAt(leftVitalNodeIndex);
                if (node.IsOptional())
                {
                    if (!node.m_nodeVisited)
                        ret.Add(m_list.ElementAt(leftVitalNodeIndex));
                }
                else
                    if (!node.IsOptional())
                    {
                        ret.Add(m_list.ElementAt(leftVitalNodeIndex));
                        break;
                    }
                leftVitalNodeIndex++;
            }
            // The result may hold only OPTIONAL parts, or be empty when the start lies past the
            // last part. In both cases FindAvailableVitalChildrenContexts moves on to the parent.
            return ret;
        }

        /// <summary>
        /// Only the OPTIONAL style counts. This test is behind both FindAvailableChildContexts and
        /// HasVitalNodes.
        /// </summary>
        private bool IsOptional()
        {
            return m_style.Equals(ContextNodeStyle.OPTIONAL);
        }

        /// <summary>
        /// Builds a fresh START_WORD root with no parent, so nothing loaded or visited in an
        /// earlier tree carries over to it.
        /// </summary>
        public static HdbsqlContextNode DefaultContext(bool refreshVisits = false)
        {
            HdbsqlContextNode dc = new HdbsqlContextNode(HdbsqlContext.START_WORD, null);
            if (refreshVisits)
                dc.SetVisited(false);
            return dc;
        }
        /// <summary>
        /// Returns the enum name of the context, so every word node describes itself as "DUMMY".
        /// </summary>
        public string GetDescription()
        {

            return m_context.ToString();
        }
        /// <summary>
        /// Text shown for a node. For TABLE_NAME it is the string form of what HdbObjectsProvider's
        /// AllObjects returns; for a word, the word itself; otherwise the leftmost word, falling
        /// back to the context name. ORDER_BY_CLAUSE gives "order", and COLUMN_NAME, whose chain
        /// ends at IDENTIFIER, gives "COLUMN_NAME".
        /// </summary>
        public string GetTipText()
        {
            if (m_context.Equals(HdbsqlContext.TABLE_NAME))
            {
                string ret;
                try
                {
                    // The catch takes any exception, so a failing provider call only leaves the
                    // tip empty.
                    ret = HdbObjectsProvider.GetInstance().AllObjects().ToString();
                } catch
                {
                    ret = "";
                }
                return ret;
            }
            else if (m_content != null)
                return m_content;
            // Loading fills m_leftLeaf for rules whose first-child chain ends at a word.
            if (m_list == null)
                PartialLoad();
            if (m_leftLeaf == null)
                return GetDescription();
            else
                return m_leftLeaf.m_content;
        }
        /// <returns> Whether this node is a leaf node</returns>
        internal bool PartialLoad()
        {
            // A rule whose leftmost word is already known skips all work. A word node has
            // m_leftLeaf set to itself by its constructor, so the DUMMY test is what still lets it
            // run LoadList once. That sets m_listLoaded, and later IsLeafNode calls no longer come
            // back here.
            if (m_leftLeaf == null||m_context.Equals(HdbsqlContext.DUMMY))
            {
                LoadList();
                // Must come after LoadList, because IsLeafNode calls PartialLoad whenever the list
                // is not yet loaded.
                if(IsLeafNode())
                    return true;
                // Only the first child is followed, whatever its style, since the loop either
                // returns or breaks on its first pass. The result is true from a leaf and
                // otherwise is whatever the first child returns.
                foreach (HdbsqlContextNode child in m_list)
                {
                    // The visited flag is pushed down to the first child only, so a consumed rule
                    // also marks its leftmost word as consumed; a child already visited stays so.
                    // Later siblings keep their own flags.
                    child.m_nodeVisited = child.m_nodeVisited || m_nodeVisited;
                    if (child.PartialLoad())
                    {
                        // Copies the leftmost word up one level. It is null when the chain ends at
                        // a textless leaf, and in that case this node runs PartialLoad again on
                        // the next LeftLeaf or GetTipText read.
                        m_leftLeaf = child.m_leftLeaf;
                        return true;
                    }
                    else
                        break;
                }
            }
            else
                return true;
            return false;
        }
    }
}
