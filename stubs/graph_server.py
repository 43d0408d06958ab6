#!/usr/bin/env python3
"""Stand-in for the Facebook Graph API, which cannot be reached here.

Serves on localhost, as the Graph API does, the requests that the program makes:
  GET /community/groups            the community's groups
  GET /{group-id}/feed             a group's posts
  GET /{user-id}?fields=picture    a user's name and picture
Each answer is {"data": [...]} (a user: {"id", "name", "picture": {"data": {"url"}}}). A request
without the data file's access_token gets HTTP 400 with a Graph-style error body.

The data file, named on the command line, is read again on each request:
  {"access_token": "...",
   "groups": [{"id", "name", "privacy", "posts": [{"id", "from": {"name", "id"}, "message",
               "updated_time", "type", "attachments": {...}}]}],
   "users": {"<user-id>": {"name", "picture"}}}

Usage: graph_server.py DATA_FILE [PORT]
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit


class GraphHandler(BaseHTTPRequestHandler):
    def send_json(self, status, body):
        payload = json.dumps(body).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(payload)))
        self.end_headers()
        self.wfile.write(payload)

    def send_error_body(self, status, message, error_type, code):
        self.send_json(status, {"error": {"message": message, "type": error_type, "code": code}})

    def do_GET(self):
        with open(self.server.data_file, encoding="utf-8") as f:
            data = json.load(f)
        url = urlsplit(self.path)
        token = parse_qs(url.query).get("access_token", [""])[0]
        if not token:
            return self.send_error_body(400, "An active access token must be used to query information about the current user.", "OAuthException", 2500)
        if token != data["access_token"]:
            return self.send_error_body(400, "Invalid OAuth access token.", "OAuthException", 190)

        parts = [p for p in url.path.split("/") if p]
        groups = data.get("groups", [])
        users = data.get("users", {})
        if parts == ["community", "groups"]:
            return self.send_json(200, {"data": [{k: g[k] for k in ("id", "name", "privacy")} for g in groups]})
        if len(parts) == 2 and parts[1] == "feed":
            for g in groups:
                if g["id"] == parts[0]:
                    return self.send_json(200, {"data": g.get("posts", [])})
        if len(parts) == 1 and parts[0] in users:
            user = users[parts[0]]
            return self.send_json(200, {"id": parts[0], "name": user["name"], "picture": {"data": {"url": user["picture"]}}})
        self.send_error_body(404, f"Unsupported get request. Object with ID '{'/'.join(parts)}' does not exist.", "GraphMethodException", 100)

    def log_message(self, format, *args):
        pass


def main():
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8089), GraphHandler)
    server.data_file = sys.argv[1]
    server.serve_forever()


if __name__ == "__main__":
    main()
