#!/usr/bin/env python3
# Stand-in for the data servers that the providers of 003_evrilixListLabel19/src/DataProviders
# read over HTTP: a CouchDB server (CouchDbDataProvider), MongoDB's old HTTP interface
# (MongoDbDataProvider), an OData v3 service (ODataDataProvider) and plain web documents
# (RestDataProvider). A plain HTTP server on 127.0.0.1 that answers from the files below DATA:
#   couchdb/DB/*.json        one document each; GET /DB/_all_docs, GET /DB/_design/NAME/_view/VIEW
#                            (map functions in a small subset of JavaScript: if/else, emit, ==, !=,
#                            &&, ||, !, doc.a.b, doc['a'], literals, [..] and {..}; no reduce)
#   mongodb/DB/COLL.json     an array of documents; GET /DB/COLL/
#   odata/SERVICE/SET.json   an array of entities; GET /odata/SERVICE/$metadata (entity types and
#                            complex types from the values, the key is each set's first property,
#                            a property named like another set's key is an association to it) and
#                            GET /odata/SERVICE/SET?$format=json with $filter (eq, and), $select,
#                            $orderby, $top and $skiptoken (pages of PAGE_SIZE rows)
#   rest/PATH                served as is at /rest/PATH
# Usage: server.py PORT [DATA] [PAGE_SIZE]; it stops when the process that started it ends.
import glob
import hashlib
import json
import os
import re
import sys
import threading
import time
import urllib.parse
from functools import cmp_to_key
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import quoteattr

ROOT = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(__file__), "data"))
PAGE_SIZE = int(sys.argv[3]) if len(sys.argv) > 3 else 100


class HttpError(Exception):
    def __init__(self, status, body):
        self.status = status
        self.body = body


def load(path):
    with open(path, "rb") as f:
        return json.loads(f.read().decode("utf-8"))


def folder(*parts):
    path = os.path.normpath(os.path.join(ROOT, *parts))
    if not path.startswith(ROOT + os.sep) or not os.path.isdir(path):
        return None
    return path


# ---- CouchDB ----

def couch_docs(db):
    path = folder("couchdb", db)
    if path is None:
        raise HttpError(404, {"error": "not_found", "reason": "Database does not exist."})
    docs = []
    for file in sorted(glob.glob(os.path.join(path, "*.json"))):
        doc = load(file)
        if "_rev" not in doc:
            with open(file, "rb") as f:
                doc["_rev"] = "1-" + hashlib.md5(f.read()).hexdigest()
        docs.append(doc)
    return docs


def js_type_rank(value):
    if value is None:
        return 0
    if value is False:
        return 1
    if value is True:
        return 2
    if isinstance(value, (int, float)):
        return 3
    if isinstance(value, str):
        return 4
    if isinstance(value, list):
        return 5
    return 6


def collate(a, b, raw):
    # View collation: null, false, true, numbers, strings, arrays, objects.
    ra, rb = js_type_rank(a), js_type_rank(b)
    if ra != rb:
        return ra - rb
    if ra == 4 and not raw:
        a, b = (a.casefold(), a), (b.casefold(), b)
    if ra == 5:
        for x, y in zip(a, b):
            c = collate(x, y, raw)
            if c:
                return c
        return len(a) - len(b)
    if ra == 6:
        return collate([list(i) for i in a.items()], [list(i) for i in b.items()], raw)
    return (a > b) - (a < b)


def couch_rows(rows, query, raw):
    """Sorts rows by key (then id), applies the key range options and adds the documents."""
    opts = dict(query)
    descending = opts.get("descending") == "true"
    rows.sort(key=cmp_to_key(lambda x, y: collate(x["key"], y["key"], raw) or collate(x["id"], y["id"], True)), reverse=descending)
    sign = -1 if descending else 1
    selected = []
    for index, row in enumerate(rows):
        if "key" in opts and collate(row["key"], json.loads(opts["key"]), raw) != 0:
            continue
        if "startkey" in opts and sign * collate(row["key"], json.loads(opts["startkey"]), raw) < 0:
            continue
        if "endkey" in opts:
            c = sign * collate(row["key"], json.loads(opts["endkey"]), raw)
            if c > 0 or (c == 0 and opts.get("inclusive_end") == "false"):
                continue
        selected.append((index, row))
    selected = selected[int(opts.get("skip", 0)):]
    offset = selected[0][0] if selected else len(rows)
    if "limit" in opts:
        selected = selected[:int(opts["limit"])]
    return {"total_rows": len(rows), "offset": offset, "rows": [row for index, row in selected]}


def couch_all_docs(db, query):
    docs = couch_docs(db)
    rows = [{"id": d["_id"], "key": d["_id"], "value": {"rev": d["_rev"]}, "doc": d} for d in docs]
    result = couch_rows(rows, query, True)
    if dict(query).get("include_docs") != "true":
        for row in result["rows"]:
            del row["doc"]
    return result


def couch_view(db, design, view, query):
    docs = couch_docs(db)
    design_doc = next((d for d in docs if d["_id"] == "_design/" + design), None)
    if design_doc is None or view not in design_doc.get("views", {}):
        raise HttpError(404, {"error": "not_found", "reason": "missing_named_view"})
    map_function = MapFunction(design_doc["views"][view]["map"])
    rows = []
    for doc in docs:
        if doc["_id"].startswith("_design/"):
            continue
        for key, value in map_function.run(doc):
            rows.append({"id": doc["_id"], "key": key, "value": value})
    by_id = {d["_id"]: d for d in docs}
    result = couch_rows(rows, query, False)
    if dict(query).get("include_docs") == "true":
        for row in result["rows"]:
            row["doc"] = by_id[row["id"]]
    return result


class MapFunction:
    """Runs a view's map function, written in the subset of JavaScript named at the top."""
    TOKEN = re.compile(r"\s*(?:(\d+(?:\.\d+)?)|(\"(?:[^\"\\]|\\.)*\"|'(?:[^'\\]|\\.)*')|([A-Za-z_$][\w$]*)|(===|!==|==|!=|<=|>=|&&|\|\||[-+*/<>!(){}\[\].,;:=]))")

    def __init__(self, source):
        self.tokens = []
        pos = 0
        source = source.strip()
        while pos < len(source):
            m = self.TOKEN.match(source, pos)
            if not m:
                raise HttpError(500, {"error": "compilation_error", "reason": "unsupported map function"})
            pos = m.end()
            if m.group(1):
                self.tokens.append(("num", float(m.group(1)) if "." in m.group(1) else int(m.group(1))))
            elif m.group(2):
                self.tokens.append(("str", re.sub(r"\\(.)", lambda e: {"n": "\n", "t": "\t"}.get(e.group(1), e.group(1)), m.group(2)[1:-1])))
            elif m.group(3):
                self.tokens.append(("name", m.group(3)))
            elif m.group(4):
                self.tokens.append(("op", m.group(4)))
        self.pos = 0
        self.expect("name", "function")
        self.expect("op", "(")
        self.param = self.next()[1]
        self.expect("op", ")")
        self.body = self.statement()

    def next(self):
        token = self.tokens[self.pos] if self.pos < len(self.tokens) else ("end", None)
        self.pos += 1
        return token

    def peek(self, value):
        return self.pos < len(self.tokens) and self.tokens[self.pos][1] == value and self.tokens[self.pos][0] in ("op", "name")

    def expect(self, kind, value):
        token = self.next()
        if token != (kind, value):
            raise HttpError(500, {"error": "compilation_error", "reason": "expected " + value})

    # Statements and expressions become closures over (doc, emitted).
    def statement(self):
        if self.peek("{"):
            self.next()
            body = []
            while not self.peek("}"):
                body.append(self.statement())
            self.next()
            return lambda doc, out: [s(doc, out) for s in body]
        if self.peek(";"):
            self.next()
            return lambda doc, out: None
        if self.peek("if"):
            self.next()
            self.expect("op", "(")
            condition = self.expression()
            self.expect("op", ")")
            then = self.statement()
            otherwise = lambda doc, out: None
            if self.peek("else"):
                self.next()
                otherwise = self.statement()
            return lambda doc, out: then(doc, out) if truthy(condition(doc)) else otherwise(doc, out)
        self.expect("name", "emit")
        self.expect("op", "(")
        key = self.expression()
        self.expect("op", ",")
        value = self.expression()
        self.expect("op", ")")
        if self.peek(";"):
            self.next()
        return lambda doc, out: out.append((key(doc), value(doc)))

    BINARY = [("||",), ("&&",), ("==", "!=", "===", "!=="), ("<", ">", "<=", ">=")]

    def expression(self, level=0):
        if level == len(self.BINARY):
            return self.unary()
        left = self.expression(level + 1)
        while self.pos < len(self.tokens) and self.tokens[self.pos][0] == "op" and self.tokens[self.pos][1] in self.BINARY[level]:
            op = self.next()[1]
            right = self.expression(level + 1)
            left = binary(op, left, right)
        return left

    def unary(self):
        if self.peek("!"):
            self.next()
            operand = self.unary()
            return lambda doc: not truthy(operand(doc))
        kind, value = self.next()
        if kind in ("num", "str"):
            result = lambda doc, v=value: v
        elif kind == "name" and value in ("true", "false", "null", "undefined"):
            result = lambda doc, v={"true": True, "false": False}.get(value): v
        elif kind == "name" and value == self.param:
            result = lambda doc: doc
        elif (kind, value) == ("op", "("):
            result = self.expression()
            self.expect("op", ")")
        elif (kind, value) == ("op", "["):
            items = []
            while not self.peek("]"):
                items.append(self.expression())
                if self.peek(","):
                    self.next()
            self.next()
            result = lambda doc: [item(doc) for item in items]
        elif (kind, value) == ("op", "{"):
            members = []
            while not self.peek("}"):
                name = self.next()[1]
                self.expect("op", ":")
                members.append((name, self.expression()))
                if self.peek(","):
                    self.next()
            self.next()
            result = lambda doc: {name: member(doc) for name, member in members}
        else:
            raise HttpError(500, {"error": "compilation_error", "reason": "unsupported token " + str(value)})
        while self.peek(".") or self.peek("["):
            if self.next()[1] == ".":
                name = self.next()[1]
                result = lambda doc, inner=result, n=name: member_of(inner(doc), n)
            else:
                index = self.expression()
                self.expect("op", "]")
                result = lambda doc, inner=result, i=index: member_of(inner(doc), i(doc))
        return result

    def run(self, doc):
        out = []
        self.body(doc, out)
        return out


def truthy(value):
    return value not in (None, False, 0, "") or isinstance(value, (list, dict))


def member_of(value, name):
    if isinstance(value, dict):
        return value.get(name)
    if isinstance(value, (list, str)) and isinstance(name, (int, float)) and 0 <= name < len(value):
        return value[int(name)]
    if isinstance(value, (list, str)) and name == "length":
        return len(value)
    return None


def binary(op, left, right):
    if op == "||":
        return lambda doc: (lambda a: a if truthy(a) else right(doc))(left(doc))
    if op == "&&":
        return lambda doc: (lambda a: right(doc) if truthy(a) else a)(left(doc))
    if op in ("==", "==="):
        return lambda doc: left(doc) == right(doc)
    if op in ("!=", "!=="):
        return lambda doc: left(doc) != right(doc)
    compare = {"<": lambda c: c < 0, ">": lambda c: c > 0, "<=": lambda c: c <= 0, ">=": lambda c: c >= 0}[op]
    return lambda doc: compare(collate(left(doc), right(doc), True))


# ---- MongoDB HTTP interface ----

def mongo_collection(db, collection):
    # Like mongod, an unknown collection is an empty one.
    path = folder("mongodb", db)
    file = os.path.join(path, collection + ".json") if path else None
    docs = load(file) if file and os.path.isfile(file) else []
    return {"offset": 0, "rows": docs, "total_rows": len(docs), "query": {}, "millis": 0}


# ---- OData v3 ----

DATETIME = re.compile(r"^\d{4}-\d\d-\d\dT\d\d:\d\d(:\d\d(\.\d+)?)?$")


def edm_type(values):
    types = set()
    for value in values:
        if value is None:
            continue
        if isinstance(value, bool):
            types.add("Edm.Boolean")
        elif isinstance(value, int):
            types.add("Edm.Int32" if -2 ** 31 <= value < 2 ** 31 else "Edm.Int64")
        elif isinstance(value, float):
            types.add("Edm.Double")
        elif isinstance(value, str):
            types.add("Edm.DateTime" if DATETIME.match(value) else "Edm.String")
        else:
            types.add(type(value).__name__)
    if types <= {"Edm.Int32", "Edm.Int64"} and types:
        return max(types)
    if types <= {"Edm.Int32", "Edm.Int64", "Edm.Double"} and types:
        return "Edm.Double"
    return types.pop() if len(types) == 1 else "Edm.String"


class ODataService:
    def __init__(self, name):
        path = folder("odata", name)
        if path is None:
            raise HttpError(404, odata_error("Resource not found for the segment '" + name + "'."))
        self.name = name
        self.sets = {}
        for file in sorted(glob.glob(os.path.join(path, "*.json"))):
            self.sets[os.path.splitext(os.path.basename(file))[0]] = load(file)
        self.complex = {}
        self.properties = {name: self.describe(rows) for name, rows in self.sets.items()}
        self.keys = {name: next(iter(props)) for name, props in self.properties.items() if props}
        # A property named like another set's key refers to that set.
        self.associations = []
        for dependent, props in self.properties.items():
            for prop in props:
                for principal, key in self.keys.items():
                    if principal != dependent and prop == key and prop != self.keys.get(dependent):
                        self.associations.append((principal + "_" + dependent, principal, dependent, key))

    def describe(self, rows):
        """Property name -> Edm type or complex type name, in the order of first appearance."""
        names = []
        for row in rows:
            names += [n for n in row if n not in names]
        props = {}
        for name in names:
            values = [row.get(name) for row in rows]
            if any(isinstance(v, dict) for v in values):
                self.complex.setdefault(name, {}).update(self.describe([v for v in values if isinstance(v, dict)]))
                props[name] = self.name + "." + name
            elif not any(isinstance(v, list) for v in values):
                props[name] = edm_type(values)
        return props

    def metadata(self):
        ns = self.name
        out = ['<?xml version="1.0" encoding="utf-8"?>',
               '<edmx:Edmx Version="1.0" xmlns:edmx="http://schemas.microsoft.com/ado/2007/06/edmx">',
               '<edmx:DataServices m:DataServiceVersion="1.0" m:MaxDataServiceVersion="3.0" xmlns:m="http://schemas.microsoft.com/ado/2007/08/dataservices/metadata">',
               '<Schema Namespace=%s xmlns="http://schemas.microsoft.com/ado/2009/11/edm">' % quoteattr(ns)]
        for set_name, props in self.properties.items():
            out.append('<EntityType Name=%s><Key><PropertyRef Name=%s /></Key>' % (quoteattr(set_name), quoteattr(self.keys[set_name])))
            for prop, type_name in props.items():
                out.append('<Property Name=%s Type=%s />' % (quoteattr(prop), quoteattr(type_name)))
            for assoc, principal, dependent, key in self.associations:
                if set_name in (principal, dependent):
                    other = dependent if set_name == principal else principal
                    out.append('<NavigationProperty Name=%s Relationship=%s FromRole=%s ToRole=%s />' % (quoteattr(other), quoteattr(ns + "." + assoc), quoteattr(set_name), quoteattr(other)))
            out.append('</EntityType>')
        for name, props in self.complex.items():
            out.append('<ComplexType Name=%s>' % quoteattr(name))
            for prop, type_name in props.items():
                out.append('<Property Name=%s Type=%s />' % (quoteattr(prop), quoteattr(type_name)))
            out.append('</ComplexType>')
        for assoc, principal, dependent, key in self.associations:
            out.append('<Association Name=%s>' % quoteattr(assoc))
            out.append('<End Type=%s Role=%s Multiplicity="0..1" />' % (quoteattr(ns + "." + principal), quoteattr(principal)))
            out.append('<End Type=%s Role=%s Multiplicity="*" />' % (quoteattr(ns + "." + dependent), quoteattr(dependent)))
            out.append('<ReferentialConstraint><Principal Role=%s><PropertyRef Name=%s /></Principal><Dependent Role=%s><PropertyRef Name=%s /></Dependent></ReferentialConstraint>'
                       % (quoteattr(principal), quoteattr(key), quoteattr(dependent), quoteattr(key)))
            out.append('</Association>')
        out.append('<EntityContainer Name=%s m:IsDefaultEntityContainer="true">' % quoteattr(ns + "Entities"))
        for set_name in self.properties:
            out.append('<EntitySet Name=%s EntityType=%s />' % (quoteattr(set_name), quoteattr(ns + "." + set_name)))
        for assoc, principal, dependent, key in self.associations:
            out.append('<AssociationSet Name=%s Association=%s><End Role=%s EntitySet=%s /><End Role=%s EntitySet=%s /></AssociationSet>'
                       % (quoteattr(assoc), quoteattr(ns + "." + assoc), quoteattr(principal), quoteattr(principal), quoteattr(dependent), quoteattr(dependent)))
        out += ['</EntityContainer>', '</Schema>', '</edmx:DataServices>', '</edmx:Edmx>']
        return "\n".join(out)

    def feed(self, set_name, query, root):
        if set_name not in self.sets:
            raise HttpError(404, odata_error("Resource not found for the segment '" + set_name + "'."))
        opts = dict(query)
        rows = self.sets[set_name]
        if opts.get("$filter"):
            conditions = parse_filter(opts["$filter"])
            rows = [row for row in rows if all(matches(row, name, literal) for name, literal in conditions)]
        if opts.get("$orderby"):
            for part in reversed(opts["$orderby"].split(",")):
                name, _, direction = part.strip().partition(" ")
                rows = sorted(rows, key=cmp_to_key(lambda a, b: collate(a.get(name), b.get(name), True)), reverse=direction.strip() == "desc")
        if opts.get("$select"):
            names = [n.strip() for n in opts["$select"].split(",")]
            rows = [{n: row[n] for n in names if n in row} for row in rows]
        skip = int(opts.get("$skiptoken", 0))
        end = min(int(opts.get("$top", len(rows))), len(rows))
        result = {"odata.metadata": root + "$metadata#" + set_name, "value": rows[skip:min(skip + PAGE_SIZE, end)]}
        # Server paging: the link to the next page comes last and carries the offset as skip token.
        if skip + PAGE_SIZE < end:
            result["odata.nextLink"] = root + set_name + "?$skiptoken=" + str(skip + PAGE_SIZE)
        return result


def odata_error(message):
    return {"odata.error": {"code": "", "message": {"lang": "en-US", "value": message}}}


def parse_filter(text):
    """"A eq 1 and B eq 'x'" -> [(A, 1), (B, 'x')]; literals stay as written."""
    conditions = []
    condition = re.compile(r"\s*([\w.]+)\s+eq\s+(\w*'(?:[^']|'')*'|[^\s']+)\s*(and\s+|$)")
    pos = 0
    while pos < len(text):
        m = condition.match(text, pos)
        if not m or (not m.group(3) and m.end() < len(text)):
            raise HttpError(400, odata_error("Syntax error in '$filter'."))
        conditions.append((m.group(1), m.group(2)))
        pos = m.end()
    return conditions


def matches(row, name, literal):
    value = row
    for part in name.split("."):
        value = value.get(part) if isinstance(value, dict) else None
    m = re.match(r"^(datetime|guid|binary|time)?'(.*)'$", literal, re.S)
    if m:
        text = m.group(2).replace("''", "'")
        return value == text or (m.group(1) == "datetime" and isinstance(value, str) and value.startswith(text.replace(" ", "T")))
    if literal == "null":
        return value is None
    if literal in ("true", "false"):
        return value is (literal == "true")
    try:
        return not isinstance(value, bool) and value == float(literal.rstrip("LMDdmf"))
    except ValueError:
        raise HttpError(400, odata_error("Syntax error in '$filter'."))


# ---- HTTP ----

class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        parts = urllib.parse.urlsplit(self.path)
        path = urllib.parse.unquote(parts.path)
        query = urllib.parse.parse_qsl(parts.query, keep_blank_values=True)
        segments = [s for s in path.split("/") if s]
        try:
            if segments[:1] == ["rest"]:
                self.send_file(os.path.normpath(os.path.join(ROOT, path.lstrip("/"))))
            elif segments[:1] == ["odata"] and len(segments) == 3:
                service = ODataService(segments[1])
                root = "http://%s/odata/%s/" % (self.headers.get("Host", "127.0.0.1"), segments[1])
                if segments[2] == "$metadata":
                    self.send(200, "application/xml;charset=utf-8", service.metadata().encode("utf-8"))
                else:
                    self.send_json(200, service.feed(segments[2], query, root))
            elif len(segments) == 2 and segments[1] == "_all_docs":
                self.send_json(200, couch_all_docs(segments[0], query))
            elif len(segments) == 5 and segments[1] == "_design" and segments[3] == "_view":
                self.send_json(200, couch_view(segments[0], segments[2], segments[4], query))
            elif len(segments) == 2 and path.endswith("/"):
                self.send_json(200, mongo_collection(segments[0], segments[1]))
            else:
                raise HttpError(404, {"error": "not_found"})
        except HttpError as e:
            self.send_json(e.status, e.body)

    def send_file(self, file):
        if not file.startswith(os.path.join(ROOT, "rest") + os.sep) or not os.path.isfile(file):
            raise HttpError(404, {"error": "not_found"})
        with open(file, "rb") as f:
            data = f.read()
        types = {".json": "application/json", ".xml": "application/xml"}
        self.send(200, types.get(os.path.splitext(file)[1], "application/octet-stream"), data)

    def send_json(self, status, body):
        self.send(status, "application/json;charset=utf-8", json.dumps(body).encode("utf-8"))

    def send(self, status, content_type, data):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        pass


def watch_parent():
    parent = os.getppid()
    while os.getppid() == parent:
        time.sleep(1)
    os._exit(0)


if __name__ == "__main__":
    threading.Thread(target=watch_parent, daemon=True).start()
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
