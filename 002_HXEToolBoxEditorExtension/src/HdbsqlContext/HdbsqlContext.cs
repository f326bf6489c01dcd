namespace HXEToolBox.EditorExtension.HdbsqlContext
{
    /// <summary>
    /// Describes how a child context relates to its parent in the grammar: may be omitted, must
    /// appear, is one of several choices, or may repeat.
    /// </summary>
    enum ContextNodeStyle
    {
        /// <summary>
        /// The element may be absent without making the enclosing rule fail.
        /// </summary>
        OPTIONAL, 
        /// <summary>
        /// The element must be present for the enclosing rule to match.
        /// </summary>
        VITAL, 
        /// <summary>
        /// The element is one choice among siblings; exactly one alternative is expected to apply.
        /// </summary>
        ALTERNATIVE, 
        /// <summary>
        /// The element may occur more than once in sequence.
        /// </summary>
        DUPLICATE,  
    }


    /// <summary>
    /// Values are implicit and sequential from DUMMY = 0, so inserting, removing or reordering a
    /// member shifts every later value; any stored or compared numeric context must be updated
    /// along with it.
    /// </summary>
    public enum HdbsqlContext
    {
        /// <summary>
        /// Zero is kept as a placeholder so a default-initialized value never names a real grammar
        /// context.
        /// </summary>
        DUMMY = 0,

        /// <summary>
        /// A plain name token, used where a rule only needs an identifier rather than a qualified
        /// name.
        /// </summary>
        IDENTIFIER,

        /// <summary>
        /// Root of the parse; every other context is nested under this one.
        /// </summary>
        COMPILEUNIT,

        // <statement> ::= <select_statement>
        STATEMENT,

        /// <summary>
        /// Separate from the grammar rules so test input can be recognised without matching a real
        /// statement.
        /// </summary>
        CUSTOM_TEST,

        /// <summary>
        /// Marks the leading keyword of a statement before its kind is known.
        /// </summary>
        START_WORD,

        /// <summary>
        /// Top-level query form; SUBQUERY and SUBQUERY_2 nest inside it.
        /// </summary>
        SELECT_STATEMENT,

        // subquery: Normal query or query with "WITH" clause.
        SUBQUERY,

        // <with_clause> 
        WITH_CLAUSE,

        // <query_name>
        QUERY_NAME,

        // <column_list_clause>
        COLUMN_LIST_CLAUSE,

        // <column_name> ::= identifier
        COLUMN_NAME,

        // <with_list_element> ::= Further "WITH" clauses
        WITH_LIST_ELEMENT,

        // "FOR UPDATE"
        FOR_UPDATE,

        // "UPDATE"
        UPDATE_COLUMN_NAME_LIST,

        // "(WAIT|NOWAIT) [sec] (literal int)"
        WAIT_NOWAIT,

        // for_xml_clause  ::= "FOR" "XML" "XMLDATA" option_string_list
        FOR_XML,

        // option_string_list ::= "AUTO" ", " (string)
        OPTION_STRING_LIST,

        // ::= "RETURNS" return_types
        RETURNS_CLAUSE,

        // ::= "TABLE" "(" <table_name> <table_attribute_list> ")"
        RETURN_TYPES,

        /// <summary>
        /// Placed between the return clause and the select clause; its grammar is not written out
        /// here.
        /// </summary>
        TIME_TRAVEL,

        // select_clause ::= "SELECT" opt_hint_token {opt_constraint_aggregate_function_clause_list} {opt_hint_token}  top_clause all_or_distinct select_list
        SELECT_CLAUSE,

        // top_clause ::= "TOP" simple_expression ["WITH TIES"]
        TOP_CLAUSE,

        // all_or_distinct ::= "ALL" | "DISTINCT"
        ALL_DISTINCT,

        /// <summary>
        /// Comma-separated list of SELECT_ITEM entries following ALL_DISTINCT.
        /// </summary>
        SELECT_LIST,

        /// <summary>
        /// One projected column or expression, optionally followed by COLUMN_ALIAS.
        /// </summary>
        SELECT_ITEM,

        /// <summary>
        /// May be qualified by SCHEMA_NAME and DATABASE_NAME.
        /// </summary>
        TABLE_NAME,

        /// <summary>
        /// Qualifier between database name and table name.
        /// </summary>
        SCHEMA_NAME,

        /// <summary>
        /// Outermost qualifier of a table name.
        /// </summary>
        DATABASE_NAME,

        // ::= [AS] identifier
        COLUMN_ALIAS,

        /// <summary>
        /// A bare "*" in the select list, kept apart from SELECT_ITEM.
        /// </summary>
        ASTERISK,

        /// <summary>
        /// Introduces the TABLE_REF list that the table-reference contexts below refine.
        /// </summary>
        FROM_CLAUSE,


        // expression
        EXPRESSION,

        // <table_expression> -- table_ref with optional modifiers
        TABLE_REF,

        // <table_reference>
        //PARTITION_RESTRICTION, TABLE_SAMPLE_CLAUSE, TABLE_ALIAS, COLLECTION_DERIVED_TABLE
        //COLLECTION_VALUE_EXPRESSION, ASSOCIATED_TABLE_EXPRESSION, TABLE_VARIABLE, JSON_COLLECTION_TABLE
        //DERIVED_COLUMN_LIST, TABLE_ARG_LIST, SUBQUERY

        PARTITION_RESTRICTION,
        //::= "PARTITION"
        //        ( "(" <quote_string> [ {","<quote_string> } ] ")"
        //        | "SUBPARTITION" "(" <quote_string> ")" )

        PARTITION_NUMBER,

        /// <summary>
        /// Grammar follows on the next line, after the member rather than above it as in the
        /// earlier entries.
        /// </summary>
        TABLE_ALIAS,
        //::= [AS] identifier
        
        TABLE_SAMPLE_CLAUSE,

        /// <summary>
        /// From here to PROC_ARG_LIST the grammar text sits below each member instead of above it.
        /// </summary>
        COLLECTION_DERIVED_TABLE,

        //<collection_derived_table> ::= "COLLECTION" "(" <select_statement> ")"

        COLLECTION_VALUE_EXPRESSION,
        //::= SESSION_CONTEXT "(" <quote string> ")"
        //    | COLLECTION_FUNCTION "(" expression [ "," quote_string "," expression* ] ")"

        DERIVED_COLUMN_LIST,
        //derived_column_list ::= "(" <column_alias> ["," <column_alias>]... ")"

        ASSOCIATED_TABLE_EXPRESSION,
        //::= "ASSOCIATED_OBJECT_TABLE" "(" <qualified_name> ["DATATYPE" datatype] ["EXCLUDING" "(" <qualified_name_list> ")"]")"
        
        FUNCTION_REFERENCE,
        // ::= OPT_BACKUP_ID (identifier) [DOT FUNCTION_NAME [PROC_ARG_LIST]]

        FUNCTION_NAME,
        // identifier

        PROC_ARG_LIST,
        // Function arguments (positional or keyword)
        // <proc_arg_list> ::= '(' [<proc_positional_arg> [',' <proc_positional_arg>]*]
        //                         [','] [<proc_named_arg> [',' <proc_named_arg>]*] ')'


        OPT_PARAMETER_KEY_VALUE_LIST,

        /// <summary>
        /// Listed among the table reference forms without a grammar line of its own.
        /// </summary>
        JSON_COLLECTION_TABLE,

        /// <summary>
        /// Names a table variable used as a table reference.
        /// </summary>
        TABLE_VARIABLE,
        // specify a table variable

        WHERE_CLAUSE,
        // where clause:  where condition

        CONDITION,
        // A condition is a series of predicates connected by 'OR' or 'AND'

        PREDICATE,
        // simple_predicate | exists_predicate | like_predicate | null_predicate | unique_predicate
        // comparison_predicate | range_predicate | in_predicate

        COMPARISON_PREDICATE,
        // comparison_predicate ::= expression comparison_operator expression

        RANGE_PREDICATE,
        // range_predicate ::= expression [NOT] BETWEEN (expression AND expression)

        IN_PREDICATE,
        // in_predicate ::= "(" expression ")"  "IN" "(" expression_list ")"
        //                  | expression  "IN" "(" expression_list ")"
        //                  | "(" ROW_VALUE_EXPR_LIST ")" IN "(" ROW_VALUE_EXPR_LIST ")"
        //                  | ROW_VALUE_EXPR IN "(" ROW_VALUE_EXPR_LIST ")"
        //                  | "(" ROW_VALUE_EXPR_LIST ")" IN "(" <subquery> ")"
        //                  | ROW_VALUE_EXPR IN "(" <subquery> ")"

        EXIST_PREDICATE,
        // exists_predicate ::=  EXISTS "(" <select_statement> ")"
        
        LIKE_PREDICATE,
        // like_predicate ::= mb_string_expression [NOT] LIKE_OPERATOR pattern_string_expression [<escape_clause>]

        NULL_PREDICATE,
        // null_predicate ::=  "(" NULL ")" 
        //                   | expression "IS" ["NOT"] "NULL" 

        EXPRESSION_LIST,
        // Nonterm simple_expression_list: 
        // [simple_expression | select_statement ]  [',' [simple_expression | select_statement ]]*


        GROUP_BY_CLAUSE,
        // opt_group_by_clause ::= (see the nonterm simple_grouping_expression)
        //                     | (see nonterm grouping)

        GROUP_BY_EXPRESSIOTN_LIST,
        // opt_group_by_expression_list ::= SQL_FLAGGER('T') 
        //                                | opt_group_by_expression_list ',' group_by_expression

        EXPRESSION_GROUPING_SET,
        // group_by_expression ::= simple_expression
        //                       | grouping_set

        GROUPING_SET,
        // grouping_set ::= ... ( "ROLLUP" | "CUBE" ) "(" grouping_expression_list ")" 
        //                      |"GROUPING" "SETS" "(" grouping_expression_list ")"

        GROUPING_EXPRESSION_LIST,
        // grouping_expression_list ::= grouping_expression
        //                      | ..... [ '(' [ grouping_expression_list ]  ')' For Parenthesized expression
        //                      | ..... [ grouping_expression_list ',' grouping_expression ]

        GROUPING_EXPRESSION,
        // grouping_expression ::= SQL_FLAGGER('T') simple_expression
        //                       | grouping_set

        LIMIT,
        // opt_limit_expression:
        // 'LIMIT' (literal unsigned integer)
        // | 'LIMIT' (literal unsigned integer) 'OFFSET' (literal unsigned integer)

        HAVING_CLAUSE,
        // opt_having_clause ::= SQL_FLAGGER('T') conditional_expression

        SUBQUERY_2,

        // ::= subquery [set_operator subquery]*

        SUBQUERY_ALIAS, 
        //::= [AS] subquery_name ["(" subquery_column_name, <subquery_column_name> ")" ]

        SET_OPERATOR,

        /// <summary>
        /// Covers every join keyword form; the join itself is described by JOINED_TABLE.
        /// </summary>
        JOIN_TYPE,
        // ::= "JOIN" | "INNER" "JOIN" | "LEFT" [OUTER] "JOIN" | "RIGHT" [OUTER] "JOIN"
        //  | "FULL" [OUTER] "JOIN" | "CROSS" "JOIN" 

        ORDER_BY_CLAUSE,
        // #OPT_ORDER_BY
        // Nonterm: opt_order_by_clause

        ORDER_BY_EXPRESSION,
        // Nonterm: order_by expression : order_type

        POSITION,

        /// <summary>
        /// Sort direction following an ORDER_BY_EXPRESSION.
        /// </summary>
        ORDER_TYPE,
        // asc/desc;

        JOINED_TABLE,
        // joined_table

        INTEGER,
        // integer

        HINT_CLAUSE,
        // Nonterm: opt_hint

        HINT_ELEMENT,
        // Nonterm: hint_element ::= IDENT | IDENT '(' hint_with_parameters ')'

        HINT,
        // ::= IDENT | IDENT (USING | EXCLUDING) '(' hint_list ')'

        HINT_WITH_PARAMETERS,
        // ::= IDENT '=' hint_value 

        VOLUMN_ID,
        
        /// <summary>
        /// Separate from FROM_CLAUSE; it stands for the keyword alone rather than the whole clause.
        /// </summary>
        FROM,

        /// <summary>
        /// Numbered helper rules follow the named contexts; their values are positional, so new
        /// named contexts must be added above this block and never between these entries.
        /// </summary>
        IMPLICITRULE_0,
        IMPLICITRULE_1,
        IMPLICITRULE_2,
        IMPLICITRULE_3,
        IMPLICITRULE_4,
        IMPLICITRULE_5,
        IMPLICITRULE_6,
        IMPLICITRULE_7,
        IMPLICITRULE_8,
        IMPLICITRULE_9,
        IMPLICITRULE_10,
        IMPLICITRULE_11,
        IMPLICITRULE_12,
        IMPLICITRULE_13,
        IMPLICITRULE_14,
        IMPLICITRULE_15,
        IMPLICITRULE_16,
        IMPLICITRULE_17,
        IMPLICITRULE_18,
        IMPLICITRULE_19,
        IMPLICITRULE_20,
        IMPLICITRULE_21,
        IMPLICITRULE_22,
        IMPLICITRULE_23,
        IMPLICITRULE_24,
        IMPLICITRULE_25,
        IMPLICITRULE_26,
        IMPLICITRULE_27,
        IMPLICITRULE_28,
        IMPLICITRULE_29,
        IMPLICITRULE_30,
        IMPLICITRULE_31,
        IMPLICITRULE_32,
        IMPLICITRULE_33,
        IMPLICITRULE_34,
        IMPLICITRULE_35,
        IMPLICITRULE_36,
        IMPLICITRULE_37,
        IMPLICITRULE_38,
        IMPLICITRULE_39,
        IMPLICITRULE_40,
        IMPLICITRULE_41,
        IMPLICITRULE_42,
        IMPLICITRULE_43,
        IMPLICITRULE_44,
        IMPLICITRULE_45,
        IMPLICITRULE_46,
        IMPLICITRULE_47,
        IMPLICITRULE_48,
        IMPLICITRULE_49,
        IMPLICITRULE_50,
        IMPLICITRULE_51,
        IMPLICITRULE_52,
        IMPLICITRULE_53,
        IMPLICITRULE_54,
        IMPLICITRULE_55,
        IMPLICITRULE_56,
        IMPLICITRULE_57,
        IMPLICITRULE_58,
        IMPLICITRULE_59,
        IMPLICITRULE_60,
        IMPLICITRULE_61,
        IMPLICITRULE_62,
        IMPLICITRULE_63,
        IMPLICITRULE_64,
        IMPLICITRULE_65,
        IMPLICITRULE_66,
        IMPLICITRULE_67,
        IMPLICITRULE_68,
        IMPLICITRULE_69,
        IMPLICITRULE_70,
        IMPLICITRULE_71,
        IMPLICITRULE_72,
        IMPLICITRULE_73,
        IMPLICITRULE_74,
        IMPLICITRULE_75,
        IMPLICITRULE_76,
        IMPLICITRULE_77,
        IMPLICITRULE_78,
    }
}
