-- The role, database, schemas and tablespaces the shipped environment (env/CNF) names.
SET client_min_messages = warning;
-- Idempotent: psql -v ON_ERROR_STOP=1 -f postgres-setup.sql  (as the postgres user; :tsdir = tablespace folder)
SELECT 'CREATE ROLE talvelio LOGIN PASSWORD ''talvelio'''
 WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'talvelio') \gexec
SELECT 'CREATE DATABASE talvelio OWNER talvelio ENCODING ''UTF8'' TEMPLATE template0'
 WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'talvelio') \gexec
-- ConstData.GetTableSpace: data + sys|sks|gmt|gmtl + 01
SELECT format('CREATE TABLESPACE %I OWNER talvelio LOCATION %L', t, :'tsdir' || '/' || t)
  FROM unnest(ARRAY['datasys01', 'datasks01', 'datagmt01', 'datagmtl01']) AS t
 WHERE NOT EXISTS (SELECT 1 FROM pg_tablespace WHERE spcname = t) \gexec
\connect talvelio
SET client_min_messages = warning;
-- ConstData.GetServerSchema: the schema names that do not carry a year
SELECT format('CREATE SCHEMA IF NOT EXISTS %I AUTHORIZATION talvelio', s)
  FROM unnest(ARRAY['sys', 'std', 'std_bmt', 'std_sst', 'std_kkt', 'std_mbk', 'std_skt',
                    'sk', 'skdat', 'syu', 'l1catalog', 'gmt', 'r3data']) AS s \gexec
