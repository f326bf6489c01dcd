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

CREATE OR REPLACE VIEW sys.dummy AS SELECT 'X'::varchar AS dummy;

CREATE OR REPLACE VIEW sys.schemas AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(pg_get_userbyid(n.nspowner)) AS schema_owner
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
           pg_get_functiondef(p.oid)::varchar AS definition
    FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
    WHERE p.prokind = 'p' AND n.nspname NOT IN ('pg_catalog', 'information_schema');

CREATE OR REPLACE VIEW sys.procedure_parameters AS
    SELECT sys.hana_name(n.nspname) AS schema_name, sys.hana_name(p.proname) AS procedure_name,
           sys.hana_name(coalesce(p.proargnames[a.position], '')) AS parameter_name,
           upper(format_type(a.type_oid, NULL))::varchar AS data_type_name,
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
