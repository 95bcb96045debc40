#!/usr/bin/env python3
# Stands in for the HTTPS upload endpoint that 037_UtilUploadEndpoint posts events to.
# Usage: python3 upload_endpoint.py <folder> <port, 0 = any> <delay_for_secs>
# Makes in <folder> with openssl, when missing: the issuer the tool's server check looks for
# (ca.pem, CN=Example_Intermediate_Apps_CA_2025), a server certificate for 127.0.0.1 and
# client.pfx (password "test") signed by it. Listens on 127.0.0.1, asks for a client certificate
# from that issuer, checks the payload's sha256 where there is one, stores each accepted post
# in <folder>/received/ and answers {"error": 0, "delay_for_secs": <delay_for_secs>}.
import hashlib, http.server, json, os, ssl, subprocess, sys, urllib.parse

folder, port, delay = sys.argv[1], int(sys.argv[2]), int(sys.argv[3])
os.makedirs(os.path.join(folder, "received"), exist_ok=True)


def openssl(*args):
    subprocess.run(("openssl",) + args, cwd=folder, check=True, capture_output=True)


if not os.path.exists(os.path.join(folder, "client.pfx")):
    openssl("req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-keyout", "ca.key",
            "-out", "ca.pem", "-subj", "/CN=Example_Intermediate_Apps_CA_2025")
    for name, subj, ext in (("server", "/CN=127.0.0.1", "subjectAltName=IP:127.0.0.1"),
                            ("client", "/CN=upload client", "extendedKeyUsage=clientAuth")):
        with open(os.path.join(folder, name + ".ext"), "w") as f:
            f.write(ext + "\n")
        openssl("req", "-newkey", "rsa:2048", "-nodes", "-keyout", name + ".key", "-out", name + ".csr",
                "-subj", subj)
        openssl("x509", "-req", "-in", name + ".csr", "-CA", "ca.pem", "-CAkey", "ca.key", "-CAcreateserial",
                "-days", "2", "-out", name + ".pem", "-extfile", name + ".ext")
    # Mono reads only the older PKCS#12 ciphers.
    openssl("pkcs12", "-export", "-in", "client.pem", "-inkey", "client.key", "-out", "client.pfx",
            "-passout", "pass:test", "-certpbe", "PBE-SHA1-3DES", "-keypbe", "PBE-SHA1-3DES", "-macalg", "sha1")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            event = json.loads(body.decode("utf-8"))
            payload = event.get("payload", {})
            error = 0
            if "blob_checksum" in payload:
                blob = urllib.parse.unquote_plus(payload["blob"])
                error = 0 if hashlib.sha256(blob.encode()).hexdigest() == payload["blob_checksum"] else 2
        except (ValueError, AttributeError, KeyError):
            error = 1
        if error == 0:
            received = os.path.join(folder, "received")
            with open(os.path.join(received, "%d.json" % len(os.listdir(received))), "wb") as f:
                f.write(body)
        print("POST %s %d bytes, error %d" % (self.path, len(body), error), flush=True)
        answer = json.dumps({"error": error, "delay_for_secs": delay}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)

    def log_message(self, *args):
        pass


context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(folder, "server.pem"), os.path.join(folder, "server.key"))
context.load_verify_locations(os.path.join(folder, "ca.pem"))
context.verify_mode = ssl.CERT_REQUIRED
server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
server.socket = context.wrap_socket(server.socket, server_side=True)
print("listening on %d" % server.server_address[1], flush=True)
server.serve_forever()
