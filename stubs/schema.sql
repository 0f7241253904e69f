-- Stand-in for the services' SQL Server database, on PostgreSQL: what SQL Server gives and the
-- services' SQL uses, then the tables and procedures of EAS_Service and FentaLia. db.sh runs it
-- once in each new database, as postgres; :"sa" and :"batch_user" name the login roles.
CREATE SCHEMA dbo;
SET search_path = dbo, public;

-- What SQL Server gives
CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql AS 'SELECT localtimestamp';
CREATE DOMAIN image AS bytea;
CREATE VIEW sysobjects AS SELECT oid::int AS id, relname::text AS name FROM pg_class;
CREATE FUNCTION object_id(as_name text) RETURNS int LANGUAGE sql
    AS $$ SELECT to_regclass(lower(translate(as_name, '[]', '')))::oid::int $$;
CREATE FUNCTION OBJECTPROPERTY(al_id int, as_property text) RETURNS int LANGUAGE sql
    AS $$ SELECT (relkind = 'r')::int FROM pg_class WHERE oid = al_id::oid AND as_property = 'IsUserTable' $$;

-- Configuration and log
CREATE TABLE A_config (cfg_key text PRIMARY KEY, cfg_value text);
CREATE TABLE A_log (log_date timestamp NOT NULL DEFAULT getdate(), ucode int, logtype text, msg text, app text);
CREATE FUNCTION A_log_ins(al_ucode int, as_logtype text, as_msg text, as_app text) RETURNS void LANGUAGE sql
    AS $$ INSERT INTO A_log (ucode, logtype, msg, app) VALUES (al_ucode, as_logtype, as_msg, as_app) $$;

-- Heartbeat: one row a process; timer and check are in seconds
CREATE TABLE A_Heartbeat (
    HB_process text PRIMARY KEY,
    HB_CFG_timer int NOT NULL,
    HB_CFG_check int NOT NULL,
    HB_machine text,
    HB_path text,
    HB_version text,
    HB_running text NOT NULL DEFAULT '',
    HB_checkin_date timestamp,
    HB_last_hit timestamp);
CREATE FUNCTION A_Heartbeat_CFG(as_process text) RETURNS TABLE (HB_CFG_timer int) LANGUAGE sql
    AS $$ SELECT h.HB_CFG_timer FROM A_Heartbeat h WHERE h.HB_process = as_process $$;
CREATE FUNCTION A_Heartbeat_test(as_process text) RETURNS TABLE (diff int, HB_checkin_date timestamp, HB_CFG_check int) LANGUAGE sql
    AS $$ SELECT coalesce(extract(epoch FROM getdate() - h.HB_last_hit)::int, 0),
                 coalesce(h.HB_checkin_date, timestamp '1899-12-30'), h.HB_CFG_check
          FROM A_Heartbeat h WHERE h.HB_process = as_process $$;
CREATE FUNCTION A_Heartbeat_set(as_process text, as_machine text, as_path text, as_version text, as_running text) RETURNS void LANGUAGE sql
    AS $$ UPDATE A_Heartbeat SET HB_machine = as_machine, HB_path = as_path, HB_version = as_version, HB_running = as_running,
                 HB_checkin_date = CASE WHEN as_running = 'X' THEN getdate() END
          WHERE HB_process = as_process $$;
CREATE FUNCTION A_Heartbeat_update(as_process text) RETURNS void LANGUAGE sql
    AS $$ UPDATE A_Heartbeat SET HB_last_hit = getdate() WHERE HB_process = as_process $$;

-- FentaLia's media blobs
CREATE TABLE Media_Zip (MZ_ZipCode int NOT NULL, MZ_Data image NOT NULL);
CREATE FUNCTION Media_Zip_ins(al_zipCode int, ao_data bytea) RETURNS void LANGUAGE sql
    AS $$ INSERT INTO Media_Zip VALUES (al_zipCode, ao_data) $$;
CREATE TABLE Media_BlobLink (MBL_MD_Code text NOT NULL, MBL_ZipCode int NOT NULL, MBL_Type text, MBL_Param1 int, MBL_Param2 int);
CREATE FUNCTION Media_BlobLink_ins(as_mdCode text, al_zipCode int, as_type text, al_param1 int, al_param2 int) RETURNS void LANGUAGE sql
    AS $$ INSERT INTO Media_BlobLink VALUES (as_mdCode, al_zipCode, as_type, al_param1, al_param2) $$;

-- EAS_Service's pages; EAS_Service creates the EAS_...PageZip<INDEX> tables that reference them
CREATE TABLE EAS_PriceRequestPage (PRP_Id int PRIMARY KEY, PRP_Status int NOT NULL DEFAULT 0, Z_creator int,
    Z_creation_date timestamp NOT NULL DEFAULT getdate(), Z_last_upd_user int, Z_last_update_date timestamp, iConcurrency int NOT NULL DEFAULT 0);
CREATE TABLE EAS_SalesOrderPage (SLP_Id int PRIMARY KEY, SLP_Status int NOT NULL DEFAULT 0, Z_creator int,
    Z_creation_date timestamp NOT NULL DEFAULT getdate(), Z_last_upd_user int, Z_last_update_date timestamp, iConcurrency int NOT NULL DEFAULT 0);

GRANT ALL ON SCHEMA dbo TO :"sa", :"batch_user";
GRANT ALL ON ALL TABLES IN SCHEMA dbo TO :"sa", :"batch_user";

-- Working values; db.sh creates the folders
INSERT INTO A_config VALUES ('EAS_DOCUMENTSERVERDIR', :'eas_dir'), ('EAS_WAITTIME', '5'),
    ('FENTALIADIR', :'fentalia_dir'), ('NORVOTEC_WAITTIME', '5');
INSERT INTO A_Heartbeat (HB_process, HB_CFG_timer, HB_CFG_check) VALUES ('FentaLia', 10, 60);
