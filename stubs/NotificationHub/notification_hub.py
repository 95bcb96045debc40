#!/usr/bin/env python3
# Stands in for the SignalR 2 notification server (hubs MeasureHub and RemoteHub) that the
# SignalR client (Selretec.SignalRClient, Microsoft.AspNet.SignalR.Client 2.4.2) reaches at NotificationServiceURL.
# Usage: python3 notification_hub.py <port>   (listens on 127.0.0.1, prints "listening on <port>")
# Speaks negotiate/connect/start/send/poll/abort over server-sent events and long polling. Each
# connection joins the group named by its GroupName query string. A client call
# Send...(from, to, payload) is relayed to every connection of group `to` on the same hub;
# SendHeartBeat() is answered with heartbeat to the caller.
import json, sys, threading, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

# (hub, client method) -> method invoked on the clients of the addressed group
RELAY = {("measurehub", "cancelmeasurement"): "cancelMeasurement",
         ("measurehub", "senddevicejobresponse"): "recieveMeasurementObject",
         ("measurehub", "sendmeasurementstatus"): "recieveMeasurementStatus",
         ("remotehub", "sendcommand"): "sendCommand"}
connections = {}
lock = threading.Lock()


class Connection:
    def __init__(self, token, group, hubs):
        self.token, self.group, self.hubs, self.messages, self.count = token, group, hubs, [], 0
        self.closed, self.cond = False, threading.Condition()

    def push(self, message):
        with self.cond:
            self.messages.append(message)
            self.cond.notify_all()

    def take(self, timeout):
        """Waits up to timeout for messages; returns them as a persistent response (none: a keep-alive),
        or None once the connection is closed."""
        with self.cond:
            self.cond.wait_for(lambda: self.messages or self.closed, timeout)
            if self.closed:
                return None
            messages, self.messages = self.messages, []
            self.count += len(messages)
            return json.dumps({"C": str(self.count), "M": messages})

    def close(self):
        with lock:
            connections.pop(self.token, None)
        with self.cond:
            self.closed = True
            self.cond.notify_all()


def relay(hub, group, method, args):
    with lock:
        targets = [c for c in connections.values() if c.group == group and hub.lower() in c.hubs]
    for c in targets:
        c.push({"H": hub, "M": method, "A": args})


class Handler(BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        pass

    def reply(self, body, content_type="application/json; charset=UTF-8"):
        data = body.encode()
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.handle_request({})

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode()
        self.handle_request(parse_qs(body))

    def handle_request(self, form):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        action = url.path.rstrip("/").rsplit("/", 1)[-1]
        conn = connections.get(q.get("connectionToken"))
        if action == "negotiate":
            token = str(uuid.uuid4())
            hubs = {h["Name"].lower() for h in json.loads(q.get("connectionData", "[]"))}
            with lock:
                connections[token] = Connection(token, q.get("GroupName"), hubs)
            self.reply(json.dumps({
                "Url": "/signalr", "ConnectionToken": token, "ConnectionId": token,
                "KeepAliveTimeout": 20.0, "DisconnectTimeout": 30.0, "ConnectionTimeout": 110.0,
                "TryWebSockets": False, "ProtocolVersion": q.get("clientProtocol"),
                "TransportConnectTimeout": 5.0, "LongPollDelay": 0.0}))
        elif conn is None:
            self.send_error(404)
        elif action == "start":
            self.reply(json.dumps({"Response": "started"}))
        elif action == "abort":
            conn.close()
            self.reply("")
        elif action == "send":
            call = json.loads(form["data"][0])
            hub, method, args = call["H"], call["M"].lower(), call.get("A", [])
            if method == "sendheartbeat":
                conn.push({"H": hub, "M": "heartbeat", "A": []})
            elif (hub.lower(), method) in RELAY:
                relay(hub, args[1], RELAY[(hub.lower(), method)], args)
            else:
                return self.reply(json.dumps({"I": call["I"], "E": "no hub method " + call["M"]}))
            self.reply(json.dumps({"I": call["I"]}))
        elif q.get("transport") == "serverSentEvents":
            self.send_response(200)
            self.send_header("Content-Type", "text/event-stream")
            self.end_headers()
            out = "data: initialized\n\n" + "data: " + json.dumps({"C": "0", "S": 1, "M": []}) + "\n\n"
            try:
                while out is not None:
                    self.wfile.write(out.encode())
                    self.wfile.flush()
                    out = conn.take(5)
                    out = out and "data: " + out + "\n\n"
            except OSError:
                conn.close()
        elif action == "connect":
            self.reply(json.dumps({"C": "0", "S": 1, "M": []}))
        else:
            self.reply(conn.take(20) or "{}")


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.daemon_threads = True
    print("listening on", server.server_address[1], flush=True)
    server.serve_forever()
