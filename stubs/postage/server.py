#!/usr/bin/env python3
"""Stands in for the postage web service of the online-stamp extension (001): the SOAP 1.1 service
of IOneClickForAppPortType (authenticateUser, retrievePreviewVoucherPNG, checkoutShoppingCart) over
HTTPS with a self-signed certificate made at start by the openssl CLI, and, on the same port over
plain HTTP or HTTPS, the files the service links to: preview PNGs, stamp archives, manifests, the
product catalogue XML (PplUpdateUrl) and the product list CSV it names.

Usage: server.py PORT [WORKDIR]   (PORT 0 picks a free port; prints "listening PORT" when ready)
Accounts, wallets (cents) and partner keys come from data/accounts.json, copied to WORKDIR on the
first start; wallets are kept there. Prices come from the product list data/ppl.csv."""
import hashlib, http.server, json, os, shutil, socket, ssl, struct, subprocess, sys, tempfile
import threading, uuid, xml.etree.ElementTree as ET, zipfile, zlib
from xml.sax.saxutils import escape

V3 = "http://oneclickforapp.dpag.de/V3"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
HERE = os.path.dirname(os.path.abspath(__file__))
lock = threading.Lock()
tokens = {}


def local(tag):
    return tag.rsplit("}", 1)[-1]


def child(el, name):
    return next((c for c in el if local(c.tag) == name), None)


def text(el, name):
    c = child(el, name)
    return (c.text or "").strip() if c is not None else ""


# ---- data -------------------------------------------------------------------------------------

def load_accounts():
    with open(os.path.join(WORK, "accounts.json"), encoding="utf-8") as f:
        return json.load(f)


def save_accounts(data):
    with open(os.path.join(WORK, "accounts.json"), "w", encoding="utf-8") as f:
        json.dump(data, f, indent=2)


def products():
    """PPL id -> price in cents, from the usable rows (column 28 is "1") of the product list."""
    result = {}
    with open(os.path.join(HERE, "data", CATALOGUE["file"]), encoding="cp1252") as f:
        for line in f:
            cols = line.rstrip("\r\n").split(";")
            if len(cols) > 28 and cols[28] == "1":
                euros, _, cents = cols[5].partition(",")
                result[int(cols[2])] = int(euros) * 100 + int((cents + "00")[:2])
    return result


# ---- images -----------------------------------------------------------------------------------

GLYPHS = {"0": "7555557", "1": "2622227", "2": "7117447", "3": "7113117", "4": "5557111",
          "5": "7447117", "6": "7447557", "7": "7111111", "8": "7557557", "9": "7557117",
          ",": "0000012", "-": "0007000", " ": "0000000"}


def png(width, height, pixels):
    """8-bit greyscale PNG at 300 dpi from a bytearray of width*height values."""
    raw = b"".join(b"\0" + bytes(pixels[y * width:(y + 1) * width]) for y in range(height))

    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 0, 0, 0, 0))
            + chunk(b"pHYs", struct.pack(">IIB", 11811, 11811, 1)) + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))


def stamp(code, price, voucher=None):
    """A stamp of 90 x 45 mm at 300 dpi: the franking zone (top 20 mm) with a code square, the
    product code and the price; the address zone below stays white for the addresses. A preview
    gets a hatched code square, a bought stamp one drawn from its voucher id."""
    w, h = 1063, 531
    px = bytearray([255]) * (w * h)

    def box(x0, y0, x1, y1, v=0):
        for y in range(y0, y1):
            px[y * w + x0:y * w + x1] = bytes([v]) * (x1 - x0)
    for x0, y0, x1, y1 in ((20, 20, 1043, 26), (20, 230, 1043, 236), (20, 20, 26, 236), (1037, 20, 1043, 236)):
        box(x0, y0, x1, y1)
    bits = hashlib.sha256(voucher.encode()).digest() if voucher else None
    for i in range(16):
        for j in range(16):
            on = (bits[(i * 16 + j) // 8] >> (j % 8)) & 1 if bits else (i + j) % 2
            if on:
                box(50 + j * 11, 42 + i * 11, 61 + j * 11, 53 + i * 11, 0 if bits else 128)
    label = "%d  %d,%02d" % (code, price // 100, price % 100)
    if voucher:
        label += "  " + "".join(ch for ch in voucher if ch.isdigit())[:10]
    for n, ch in enumerate(label):
        rows = GLYPHS.get(ch, GLYPHS[" "])
        for r in range(7):
            for c in range(3):
                if (int(rows[r]) >> (2 - c)) & 1:
                    box(260 + n * 36 + c * 9, 80 + r * 12, 269 + n * 36 + c * 9, 92 + r * 12)
    return png(w, h, px)


# ---- SOAP -------------------------------------------------------------------------------------

class Fault(Exception):
    def __init__(self, name, message, ident=None, detail=None):
        super().__init__(message)
        self.name, self.message = name, message
        self.detail = detail or ("<id>%s</id><message>%s</message>" % (ident, escape(message)) if ident else "")


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><s:Envelope xmlns:s="%s"><s:Body>%s</s:Body></s:Envelope>'
            % (SOAP, body)).encode("utf-8")


def reply(name, qualified, fields):
    """The response element in the request's form: qualified, or without namespace (as Mono sends
    and reads it) with V3-qualified children."""
    def render(items, p):
        out = ""
        for key, value in items:
            if value is None:
                continue
            inner = render(value, p) if isinstance(value, list) else escape(str(value))
            out += "<%s%s>%s</%s%s>" % (p, key, inner, p, key)
        return out
    if qualified:
        return '<%s xmlns="%s">%s</%s>' % (name, V3, render(fields, ""), name)
    return '<%s xmlns:v3="%s">%s</%s>' % (name, V3, render(fields, "v3:"), name)


def fault(f):
    # The validation fault's detail type has no namespace of its own (XmlRoot without one).
    ns = "" if f.name == "ShoppingCartValidationException" else V3
    detail = '<detail><%s xmlns="%s">%s</%s></detail>' % (f.name, ns, f.detail, f.name) if f.name else ""
    return envelope('<s:Fault><faultcode>s:Client</faultcode><faultstring>%s</faultstring>%s</s:Fault>' % (escape(f.message), detail))


def check_signature(header, data):
    """PARTNER_SIGNATURE: the first 8 hex digits of MD5(id::timestamp::key phase::key)."""
    partner_id, phase = text(header, "PARTNER_ID"), text(header, "KEY_PHASE")
    key = data["partners"].get(partner_id, {}).get(phase)
    stamp_ = text(header, "REQUEST_TIMESTAMP")
    expected = key and hashlib.md5(("%s::%s::%s::%s" % (partner_id, stamp_, phase, key)).encode("ascii")).hexdigest()[:8]
    if not expected or text(header, "PARTNER_SIGNATURE") != expected:
        raise Fault(None, "Partner signature invalid")


def authenticate(req, data):
    user = data["users"].get(text(req, "username"))
    if user is None:
        raise Fault("AuthenticateUserException", "Unknown user", "unkownUser")
    if user["password"] != text(req, "password"):
        raise Fault("AuthenticateUserException", "Invalid password", "invalidUser")
    token = uuid.uuid4().hex
    tokens[token] = text(req, "username")
    return [("userToken", token), ("walletBalance", user["wallet"]),
            ("showTermsAndConditions", str(user.get("showTermsAndConditions", False)).lower())]


def preview(req, data):
    code = int(text(req, "productCode") or 0)
    if code not in products():
        raise Fault("InvalidProductException", "Unknown product %d" % code, "invalidProduct")
    return [("link", "%s/preview/%d.png" % (BASE, code))]


def checkout(req, data):
    username = tokens.get(text(req, "userToken"))
    if username is None:
        raise Fault("IdentifyException", "Unknown user token", "invalidUserToken")
    prices = products()
    codes = [int(text(p, "productCode") or 0) for p in req if local(p.tag) == "positions"]
    errors = [("invalidProduct", "Unknown product %d" % c) for c in codes if c not in prices]
    total = int(text(req, "total") or -1)
    if not errors and total != sum(prices[c] for c in codes):
        errors.append(("invalidTotal", "Total %d does not match the prices" % total))
    user = data["users"][username]
    if not errors and user["wallet"] < total:
        errors.append(("walletBalanceNotCovered", "Wallet balance %d below %d" % (user["wallet"], total)))
    if errors:
        raise Fault("ShoppingCartValidationException", errors[0][1], detail="".join(
            "<errors><id>%s</id><message>%s</message></errors>" % (i, escape(m)) for i, m in errors))
    user["wallet"] -= total
    data["orders"] = order = data.get("orders", 0) + 1
    save_accounts(data)
    vouchers = []
    with zipfile.ZipFile(os.path.join(WORK, "order%d.zip" % order), "w") as z:
        for n, code in enumerate(codes):
            voucher = "A%010d%04d" % (order, n)
            vouchers.append((voucher, "RR%09dDE" % (order * 100 + n)))
            z.writestr("%d.png" % n, stamp(code, prices[code], voucher))
    manifest = None
    if text(req, "createManifest") == "true":
        with open(os.path.join(WORK, "order%d-manifest.txt" % order), "w") as f:
            f.write("".join("%s;%s;%s\n" % (v, t, c) for (v, t), c in zip(vouchers, codes)))
        manifest = "%s/files/order%d-manifest.txt" % (BASE, order)
    return [("link", "%s/files/order%d.zip" % (BASE, order)), ("manifestLink", manifest),
            ("walletBallance", user["wallet"]),
            ("shoppingCart", [("shopOrderId", str(order)), ("voucherList", [
                ("voucher", [("voucherId", v), ("trackId", t)]) for v, t in vouchers])])]


OPERATIONS = {"AuthenticateUserRequest": ("AuthenticateUserResponse", authenticate),
              "RetrievePreviewVoucherPNGRequest": ("RetrievePreviewVoucherPNGResponse", preview),
              "CheckoutShoppingCartPNGRequest": ("CheckoutShoppingCartPNGResponse", checkout)}


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def send(self, status, body, kind):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        doc = ET.fromstring(self.rfile.read(int(self.headers.get("Content-Length", 0))))
        header = child(doc, "Header")
        req = next(iter(child(doc, "Body")))
        name, operation = OPERATIONS.get(local(req.tag), (None, None))
        if operation is None:
            return self.send(500, fault(Fault(None, "Unknown operation " + local(req.tag))), "text/xml; charset=utf-8")
        try:
            with lock:
                data = load_accounts()
                check_signature(header if header is not None else ET.Element("Header"), data)
                fields = operation(req, data)
            body = envelope(reply(name, req.tag.startswith("{"), fields))
            self.send(200, body, "text/xml; charset=utf-8")
        except Fault as f:
            self.send(500, fault(f), "text/xml; charset=utf-8")

    def do_GET(self):
        path = self.path.split("?")[0]
        if path.startswith("/preview/") and path.endswith(".png"):
            code = int(path[9:-4] or 0)
            prices = products()
            if code in prices:
                return self.send(200, stamp(code, prices[code]), "image/png")
        elif path == "/ppl.xml":
            body = ('<?xml version="1.0" encoding="utf-8"?><updates><app id="%s"><li><version>%s</version>'
                    '<updateLink>%s/files/%s</updateLink></li></app></updates>'
                    % (CATALOGUE["guid"], CATALOGUE["version"], BASE, CATALOGUE["file"])).encode("utf-8")
            return self.send(200, body, "text/xml; charset=utf-8")
        elif path.startswith("/files/") and "/" not in path[7:]:
            for folder in (WORK, os.path.join(HERE, "data")):
                if os.path.isfile(os.path.join(folder, path[7:])):
                    with open(os.path.join(folder, path[7:]), "rb") as f:
                        return self.send(200, f.read(), "application/octet-stream")
        elif path.startswith("/links/"):
            return self.send(200, ("<html><body>%s</body></html>" % escape(self.path)).encode("utf-8"), "text/html")
        self.send(404, b"not found", "text/plain")

    def log_message(self, fmt, *args):
        sys.stderr.write("postage: " + fmt % args + "\n")


class Server(http.server.ThreadingHTTPServer):
    daemon_threads = True

    def finish_request(self, request, client_address):
        # TLS and plain HTTP share the port: a TLS client starts with a handshake record (0x16).
        if request.recv(1, socket.MSG_PEEK) == b"\x16":
            request = CONTEXT.wrap_socket(request, server_side=True)
        super().finish_request(request, client_address)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 0
    WORK = sys.argv[2] if len(sys.argv) > 2 else tempfile.mkdtemp(prefix="postage-")
    os.makedirs(WORK, exist_ok=True)
    if not os.path.exists(os.path.join(WORK, "accounts.json")):
        shutil.copy(os.path.join(HERE, "data", "accounts.json"), WORK)
    CATALOGUE = load_accounts()["catalogue"]
    cert, key = os.path.join(WORK, "cert.pem"), os.path.join(WORK, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-subj", "/CN=127.0.0.1",
                    "-addext", "subjectAltName=IP:127.0.0.1,DNS:localhost", "-keyout", key, "-out", cert],
                   check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    CONTEXT = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    CONTEXT.load_cert_chain(cert, key)
    server = Server(("127.0.0.1", port), Handler)
    BASE = "http://127.0.0.1:%d" % server.server_address[1]
    print("listening %d" % server.server_address[1], flush=True)
    server.serve_forever()
