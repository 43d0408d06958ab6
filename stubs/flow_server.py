#!/usr/bin/env python3
"""Stand-in for a Flow server, which cannot be had here.

Serves on localhost GET {path}/preferences, for any path, with a JSON object of the preferences
DBLocation and DBName given on the command line.

Usage: flow_server.py DB_LOCATION DB_NAME [PORT]
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class FlowHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        if not self.path.rstrip("/").endswith("/preferences"):
            self.send_error(404)
            return
        payload = json.dumps(self.server.preferences).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(payload)))
        self.end_headers()
        self.wfile.write(payload)

    def log_message(self, format, *args):
        pass


def main():
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[3]) if len(sys.argv) > 3 else 80), FlowHandler)
    server.preferences = {"DBLocation": sys.argv[1], "DBName": sys.argv[2]}
    server.serve_forever()


if __name__ == "__main__":
    main()
