#!/usr/bin/env python3
"""Stand-in for the update and help server of ACCalculator (updates.example).

Serves stubs/updates/ on 127.0.0.1 (port from the first argument, default 8000). The program
reaches it with no code change when http_proxy=http://127.0.0.1:PORT is set: Mono's WebClient then
asks for the full URL (GET http://updates.example/apps/...), which is served like a plain path.
An https address comes as CONNECT updates.example:443; the tunnel is answered here with TLS under
a self-signed certificate for updates.example, made at the first start as updates-example.crt in
the system's temporary folder (Mono trusts it after `cert-sync --user updates-example.crt`).
ACCalculator.zip is made from the Release build output when it is asked for.
"""
import http.server
import io
import os
import ssl
import subprocess
import sys
import tempfile
import urllib.parse
import zipfile

HERE = os.path.dirname(os.path.abspath(__file__))
ROOT = os.path.join(HERE, "updates")
BUILD = os.path.join(HERE, "..", "ACCalculator", "bin", "Release", "net48")
CERT = os.path.join(tempfile.gettempdir(), "updates-example.crt")
KEY = os.path.join(tempfile.gettempdir(), "updates-example.key")


def tls_context():
    if not os.path.exists(CERT):
        subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "365",
                        "-subj", "/CN=updates.example", "-addext", "subjectAltName=DNS:updates.example",
                        "-keyout", KEY, "-out", CERT], check=True, capture_output=True)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(CERT, KEY)
    return context


class Handler(http.server.SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=ROOT, **kwargs)

    def do_CONNECT(self):
        self.send_response(200, "Connection established")
        self.end_headers()
        self.connection = self.server.tls.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb")
        self.close_connection = False
        while not self.close_connection:
            self.handle_one_request()

    def do_GET(self):
        self.path = urllib.parse.urlsplit(self.path).path or "/"
        if self.path == "/apps/ACCalculator/ACCalculator.zip":
            self.send_zip()
        else:
            super().do_GET()

    def send_zip(self):
        data = io.BytesIO()
        with zipfile.ZipFile(data, "w", zipfile.ZIP_DEFLATED) as z:
            for name in sorted(os.listdir(BUILD)):
                z.write(os.path.join(BUILD, name), name)
        body = data.getvalue()
        self.send_response(200)
        self.send_header("Content-Type", "application/zip")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8000
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.tls = tls_context()
    print("certificate:", CERT, flush=True)
    server.serve_forever()
