#!/usr/bin/env python3
"""Makes the site's database: python3 db/makedb.py <webroot>

The file is the one Web.config's ConnString names, relative to <webroot> (App_Data/cms2.mdb when
there is no Web.config). It is made from db/schema.sql only if it does not exist yet, and only
when Web.config's WebDAL is AccessDAL (SQLDAL's database is made with db/sqlserver.sql).
"""
import os
import sqlite3
import sys
import xml.etree.ElementTree as ET

root = sys.argv[1]
conn = 'App_Data/cms2.mdb'
dal = 'AccessDAL'
config = os.path.join(root, 'Web.config')
if os.path.exists(config):
    for add in ET.parse(config).getroot().iter('add'):
        if add.get('name') == 'ConnString':
            conn = add.get('connectionString')
        if add.get('key') == 'WebDAL':
            dal = add.get('value')
path = os.path.join(root, conn)
if dal == 'AccessDAL' and not os.path.exists(path):
    os.makedirs(os.path.dirname(path) or '.', exist_ok=True)
    if os.path.exists(path + '.tmp'):
        os.remove(path + '.tmp')
    db = sqlite3.connect(path + '.tmp')
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'schema.sql'), encoding='utf-8') as f:
        db.executescript(f.read())
    # Jet stores any non-zero Yes/No as Yes (-1): the code also writes 1 (e.g. "Set [IsDelete] = 1").
    tables = [r[0] for r in db.execute("select name from sqlite_master where type = 'table' and name like 'T\\_%' escape '\\'")]
    for t in tables:
        cols = [c[1] for c in db.execute('pragma table_info(%s)' % t) if c[2] == 'YESNO']
        if cols:
            sets = ', '.join('%s = -(coalesce(%s, 0) <> 0)' % (c, c) for c in cols)
            for when in ('insert', 'update'):
                db.execute('create trigger %s_yesno_%s after %s on %s begin update %s set %s where rowid = new.rowid; end'
                           % (t, when, when, t, t, sets))
    db.commit()
    db.close()
    os.rename(path + '.tmp', path)
