#!/usr/bin/env python3
# Stand-in for the outside servers the programs call (2ch boards, Niconico live, Twitter, the
# MelneLin web API). It is an HTTP proxy on 127.0.0.1: Mono's HttpWebRequest honours
# http_proxy, so the programs reach it without any code change. Plain requests come in as
# "GET http://host/path"; https hosts come through CONNECT and the TLS is ended here with a
# certificate for the host signed by the local CA (makeca.sh). Each request is answered by the
# module for its Host from the state loaded from seed.json (or --seed FILE); nothing is fetched
# from outside. The host standin.local shows the state (GET /state) and adds to it (see control).
#
#   python3 stubs/servers/standin.py [--port 8119] [--seed FILE] [--ca DIR]
# prints "standin <proxyPort> <messagePort>" on stdout once it listens.
import argparse
import json
import os
import socket
import ssl
import subprocess
import sys
import threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from common import Request, reply  # noqa: E402
import bbs        # noqa: E402
import nico       # noqa: E402
import twitter    # noqa: E402
import melnelin   # noqa: E402

HERE = os.path.dirname(os.path.abspath(__file__))


class State:
    """All the stand-in's data, behind one lock."""

    def __init__(self, seed, ms_port):
        self.lock = threading.RLock()
        self.data = seed
        self.ms_port = ms_port


class Tls:
    """Certificates for the https hosts, signed by the CA that makeca.sh made."""

    def __init__(self, cadir):
        self.cadir = cadir
        self.lock = threading.Lock()
        self.contexts = {}

    def context(self, host):
        with self.lock:
            if host not in self.contexts:
                key = os.path.join(self.cadir, "leaf.key")
                crt = os.path.join(self.cadir, "host-%s.crt" % host)
                if not os.path.exists(key):
                    self.openssl("genrsa", "-out", key, "2048")
                if not os.path.exists(crt):
                    csr = crt + ".csr"
                    ext = crt + ".ext"
                    with open(ext, "w") as f:
                        f.write("subjectAltName=DNS:%s\nextendedKeyUsage=serverAuth\n" % host)
                    self.openssl("req", "-new", "-key", key, "-subj", "/CN=" + host, "-out", csr)
                    self.openssl("x509", "-req", "-in", csr, "-CA", os.path.join(self.cadir, "ca.crt"),
                                 "-CAkey", os.path.join(self.cadir, "ca.key"), "-CAcreateserial",
                                 "-days", "800", "-sha256", "-extfile", ext, "-out", crt)
                ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
                ctx.load_cert_chain(crt, key)
                self.contexts[host] = ctx
            return self.contexts[host]

    @staticmethod
    def openssl(*args):
        subprocess.run(("openssl",) + args, check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)


def control(state, req):
    """standin.local: GET /state shows everything; POST adds what a test needs to happen."""
    if req.path == "/state":
        with state.lock:
            return reply(200, json.dumps(state.data, ensure_ascii=False, indent=1), "application/json")
    if req.method == "POST":
        args = json.loads(req.body.decode("utf-8") or "{}")
        if req.path == "/2ch/res":
            return bbs.control_res(state, args)
        if req.path == "/2ch/datout":
            return bbs.control_datout(state, args)
        if req.path == "/2ch/thread":
            return bbs.control_thread(state, args)
        if req.path == "/nico/chat":
            return nico.control_chat(state, args)
    return reply(404, "no such control\n")


def route(state, req):
    host = req.host
    if host == "standin.local":
        return control(state, req)
    for module in (bbs, nico, twitter, melnelin):
        if module.serves(state, host):
            return module.handle(state, req)
    return reply(502, "the stand-in does not serve %s\n" % host)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    scheme = "http"
    tunnel_host = None

    def log_message(self, fmt, *args):
        if self.server.verbose:
            sys.stderr.write("standin: " + (fmt % args) + "\n")

    def do_CONNECT(self):
        host = self.path.rsplit(":", 1)[0]
        try:
            ctx = self.server.tls.context(host)
        except Exception as e:
            self.send_error(502, "no certificate for %s: %s" % (host, e))
            return
        self.send_response(200, "Connection Established")
        self.end_headers()
        self.close_connection = True
        try:
            conn = ctx.wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as e:
            self.log_message("TLS with %s failed: %s", host, e)
            return
        tunnel = type("TunnelHandler", (Handler,), {"scheme": "https", "tunnel_host": host})
        try:
            tunnel(conn, self.client_address, self.server)
        finally:
            conn.close()

    def serve(self):
        target = self.path
        if target.startswith("http://") or target.startswith("https://"):
            url = urllib.parse.urlsplit(target)
            scheme, host, path, query = url.scheme, url.hostname or "", url.path or "/", url.query
        else:
            url = urllib.parse.urlsplit(target)
            scheme = self.scheme
            host = self.tunnel_host or (self.headers.get("Host", "").rsplit(":", 1)[0])
            path, query = url.path or "/", url.query
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length else b""
        req = Request(self.command, scheme, host.lower(), path, query, self.headers, body)
        try:
            status, headers, data = route(self.server.state, req)
        except Exception as e:  # a fault in the stand-in: say so, do not hang the client
            import traceback
            traceback.print_exc()
            status, headers, data = reply(500, "stand-in error: %s\n" % e)
        self.send_response(status)
        for k, v in headers:
            self.send_header(k, v)
        if status != 304:
            self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        if self.command != "HEAD" and status != 304:
            self.wfile.write(data)

    do_GET = do_POST = do_HEAD = do_PUT = do_DELETE = serve


def main():
    ap = argparse.ArgumentParser(description="stand-in servers behind an HTTP proxy")
    ap.add_argument("--port", type=int, default=8119, help="proxy port (0 = any free port)")
    ap.add_argument("--ms-port", type=int, default=0, help="Niconico message server port (0 = any)")
    ap.add_argument("--seed", default=os.path.join(HERE, "seed.json"))
    ap.add_argument("--ca", default=os.environ.get("STANDIN_CA_DIR",
                                                   os.path.join(HERE, "..", "..", "bin", "standin-ca")))
    ap.add_argument("-v", "--verbose", action="store_true")
    opts = ap.parse_args()

    with open(opts.seed, encoding="utf-8") as f:
        seed = json.load(f)
    ms = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    ms.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    ms.bind(("127.0.0.1", opts.ms_port))
    ms.listen(16)
    state = State(seed, ms.getsockname()[1])
    bbs.prepare(state)
    nico.prepare(state)
    twitter.prepare(state)
    melnelin.prepare(state)
    threading.Thread(target=nico.message_server, args=(state, ms), daemon=True).start()

    ThreadingHTTPServer.daemon_threads = True
    ThreadingHTTPServer.allow_reuse_address = True
    server = ThreadingHTTPServer(("127.0.0.1", opts.port), Handler)
    server.state = state
    server.tls = Tls(os.path.abspath(opts.ca))
    server.verbose = opts.verbose
    print("standin %d %d" % (server.server_address[1], state.ms_port), flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
