-- Stand-in for the part of HANA's catalog that the extension reads, as schema SYS on the search
-- path, built on PostgreSQL's own catalog. Names that PostgreSQL stores folded to lower case are
-- shown folded to upper case, as HANA stores them.
SET client_min_messages = warning;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE SCHEMA IF NOT EXISTS system;
ALTER DATABASE "SYSTEMDB" SET search_path = system, sys, public;

CREATE OR REPLACE FUNCTION sys.hana_name(name text) RETURNS varchar
    LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN name = lower(name) THEN upper(name) ELSE name END $$;

CREATE OR REPLACE FUNCTION sys.session_context(key text) RETURNS varchar
    LANGUAGE sql STABLE AS $$ SELECT CASE upper(key) WHEN 'CONN_ID' THEN pg_backend_pid()::varchar
                                                     WHEN 'APPLICATIONUSER' THEN session_user::varchar END $$;

-- The name HANA gives a PostgreSQL type.
CREATE OR REPLACE FUNCTION sys.hana_type(type_name text) RETURNS varchar
    LANGUAGE sql IMMUTABLE AS $$ SELECT CASE type_name WHEN 'character varying' THEN 'VARCHAR' WHEN 'character' THEN 'CHAR'
        WHEN 'text' THEN 'NCLOB' WHEN 'numeric' THEN 'DECIMAL' WHEN 'double precision' THEN 'DOUBLE' WHEN 'bytea' THEN 'VARBINARY'
        WHEN 'timestamp without time zone' THEN 'TIMESTAMP' ELSE upper(type_name) END $$;

CREATE OR REPLACE VIEW sys.dummy AS SELECT 'X'::varchar AS dummy;

CREATE OR REPLACE VIEW sys.schemas AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(pg_get_userbyid(n.nspowner)) AS schema_owner,
           CASE WHEN has_schema_privilege(n.oid, 'USAGE') THEN 'TRUE' ELSE 'FALSE' END::varchar AS has_privileges,
           NULL::timestamp AS create_time
    FROM pg_namespace n
    WHERE n.nspname NOT IN ('pg_catalog', 'information_schema', 'pg_toast') AND n.nspname NOT LIKE 'pg_temp%' AND n.nspname NOT LIKE 'pg_toast_temp%';

CREATE OR REPLACE VIEW sys.tables AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(c.relname) AS table_name,
           CASE c.relkind WHEN 'p' THEN 'COLUMN' ELSE 'ROW' END::varchar AS table_type
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
    WHERE c.relkind IN ('r', 'p') AND n.nspname NOT IN ('pg_catalog', 'information_schema');

CREATE OR REPLACE VIEW sys.views AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(c.relname) AS view_name,
           pg_get_viewdef(c.oid)::varchar AS definition
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
    WHERE c.relkind IN ('v', 'm') AND n.nspname NOT IN ('pg_catalog', 'information_schema');

CREATE OR REPLACE VIEW sys.procedures AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(p.proname) AS procedure_name,
           pg_get_functiondef(p.oid)::varchar AS definition,
           'SQLSCRIPT'::varchar AS procedure_type, 'TRUE'::varchar AS is_valid, NULL::timestamp AS create_time
    FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
    WHERE p.prokind = 'p' AND n.nspname NOT IN ('pg_catalog', 'information_schema');

CREATE OR REPLACE VIEW sys.procedure_parameters AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(p.proname) AS procedure_name,
           sys.hana_name(coalesce(p.proargnames[a.position], '')) AS parameter_name,
           sys.hana_type(format_type(a.type_oid, NULL)) AS data_type_name,
           CASE coalesce(p.proargmodes[a.position], 'i') WHEN 'o' THEN 'OUT' WHEN 'b' THEN 'INOUT' ELSE 'IN' END::varchar AS parameter_type,
           a.position::int AS position
    FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
    CROSS JOIN LATERAL unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY AS a(type_oid, position)
    WHERE p.prokind = 'p' AND n.nspname NOT IN ('pg_catalog', 'information_schema');

CREATE OR REPLACE VIEW sys.objects AS
    SELECT schema_name, table_name AS object_name, 'TABLE'::varchar AS object_type FROM sys.tables
    UNION ALL SELECT schema_name, view_name, 'VIEW' FROM sys.views
    UNION ALL SELECT schema_name, procedure_name, 'PROCEDURE' FROM sys.procedures
    UNION ALL SELECT sys.hana_name(n.nspname), sys.hana_name(p.proname), 'FUNCTION'
        FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
        WHERE p.prokind = 'f' AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys')
    UNION ALL SELECT sys.hana_name(n.nspname), sys.hana_name(c.relname), 'SEQUENCE'
        FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE c.relkind = 'S';

-- What Server Explorer's object selector reads.
CREATE OR REPLACE VIEW sys.functions AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(p.proname) AS function_name,
           CASE WHEN p.proretset THEN 'TABLE' ELSE 'SCALAR' END::varchar AS function_type,
           'DEFAULT'::varchar AS function_usage_type, 'TRUE'::varchar AS is_valid, p.oid::bigint AS function_oid
    FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
    WHERE p.prokind = 'f' AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys');

CREATE OR REPLACE VIEW sys.function_parameters AS
    SELECT f.schema_name, f.function_name, f.function_oid, a.position::int AS position,
           sys.hana_name(coalesce(p.proargnames[a.position], '')) AS parameter_name,
           CASE coalesce(p.proargmodes[a.position], 'i') WHEN 'o' THEN 'OUT' WHEN 't' THEN 'OUT' ELSE 'IN' END::varchar AS parameter_type,
           a.type_oid::int AS data_type_id, sys.hana_type(format_type(a.type_oid, NULL)) AS data_type_name
    FROM sys.functions f JOIN pg_proc p ON p.oid = f.function_oid
    CROSS JOIN LATERAL unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY AS a(type_oid, position);

CREATE OR REPLACE VIEW sys.sequences AS
    SELECT sys.hana_name(s.schemaname) AS schema_name, sys.hana_name(s.sequencename) AS sequence_name,
           c.oid::bigint AS sequence_oid, s.start_value AS start_number, s.min_value, s.max_value, s.increment_by,
           CASE WHEN s.cycle THEN 'TRUE' ELSE 'FALSE' END::varchar AS is_cycled, NULL::varchar AS reset_by_query,
           s.cache_size, NULL::timestamp AS create_time
    FROM pg_sequences s JOIN pg_namespace n ON n.nspname = s.schemaname JOIN pg_class c ON c.relnamespace = n.oid AND c.relname = s.sequencename;

-- PostgreSQL has no synonyms: the view has HANA's columns and no rows.
CREATE OR REPLACE VIEW sys.synonyms AS
    SELECT NULL::varchar AS schema_name, NULL::varchar AS synonym_name, NULL::bigint AS synonym_oid,
           NULL::varchar AS object_database, NULL::varchar AS object_schema, NULL::varchar AS object_name,
           NULL::varchar AS object_type, NULL::varchar AS is_column_object, NULL::varchar AS is_valid, NULL::timestamp AS create_time
    WHERE false;

CREATE OR REPLACE VIEW sys.view_columns AS
    SELECT sys.hana_name(c.table_schema) AS schema_name, sys.hana_name(c.table_name) AS view_name,
           sys.hana_name(c.column_name) AS column_name, sys.hana_type(c.data_type) AS data_type_name,
           coalesce(c.character_maximum_length, c.numeric_precision)::int AS length,
           CASE c.is_nullable WHEN 'YES' THEN 'TRUE' ELSE 'FALSE' END::varchar AS is_nullable, NULL::varchar AS comments
    FROM information_schema.columns c JOIN information_schema.views v ON v.table_schema = c.table_schema AND v.table_name = c.table_name;

CREATE OR REPLACE VIEW sys.constraints AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(t.relname) AS table_name, sys.hana_name(a.attname) AS column_name,
           sys.hana_name(k.conname) AS constraint_name, u.position::int AS position,
           CASE WHEN k.contype = 'p' THEN 'TRUE' ELSE 'FALSE' END::varchar AS is_primary_key,
           CASE WHEN k.contype = 'u' THEN 'TRUE' ELSE 'FALSE' END::varchar AS is_unique_key, NULL::varchar AS check_condition
    FROM pg_constraint k JOIN pg_class t ON t.oid = k.conrelid JOIN pg_namespace n ON n.oid = t.relnamespace
    CROSS JOIN LATERAL unnest(k.conkey) WITH ORDINALITY AS u(attnum, position)
    JOIN pg_attribute a ON a.attrelid = t.oid AND a.attnum = u.attnum
    WHERE k.contype IN ('p', 'u') AND n.nspname NOT IN ('pg_catalog', 'information_schema');

CREATE OR REPLACE VIEW sys.triggers AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(g.tgname) AS trigger_name, sys.hana_name(pg_get_userbyid(t.relowner)) AS owner_name,
           sys.hana_name(n.nspname) AS subject_table_schema, sys.hana_name(t.relname) AS subject_table_name,
           CASE WHEN g.tgtype & 2 = 2 THEN 'BEFORE' ELSE 'AFTER' END::varchar AS trigger_action_time,
           concat_ws(' OR ', CASE WHEN g.tgtype & 4 = 4 THEN 'INSERT' END, CASE WHEN g.tgtype & 8 = 8 THEN 'DELETE' END,
                     CASE WHEN g.tgtype & 16 = 16 THEN 'UPDATE' END)::varchar AS trigger_event,
           CASE WHEN g.tgtype & 1 = 1 THEN 'ROW' ELSE 'STATEMENT' END::varchar AS triggered_action_level,
           pg_get_triggerdef(g.oid)::varchar AS definition, 'TRUE'::varchar AS is_valid,
           CASE WHEN g.tgenabled <> 'D' THEN 'TRUE' ELSE 'FALSE' END::varchar AS is_enabled, NULL::timestamp AS create_time
    FROM pg_trigger g JOIN pg_class t ON t.oid = g.tgrelid JOIN pg_namespace n ON n.oid = t.relnamespace
    WHERE NOT g.tgisinternal;

CREATE OR REPLACE VIEW sys.roles AS
    SELECT sys.hana_name(r.rolname) AS role_name, NULL::varchar AS role_schema_name, 'LOCAL'::varchar AS role_mode,
           'SYSTEM'::varchar AS creator, NULL::timestamp AS create_time
    FROM pg_roles r WHERE NOT r.rolcanlogin AND r.rolname NOT LIKE 'pg\_%';
