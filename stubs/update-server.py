#!/usr/bin/env python3
# Stands in for the update server that "Check for updates" (FirmwareUpdateResults) asks: it answers
# <folder>/updateslist.php with the XML list of the files in a folder (stubs/updates/ unless told
# otherwise), <files><file><name>..</name><url>..</url></file>..</files>, and serves those files at their urls
# (<folder>/files/<name>).
# The program reads the version from each name ("<title>-v<major>.<minor>.<build>.<revision>.exe") and lists
# only the newer ones.
#
# usage: update-server.py [--host 127.0.0.1] [--port 80] [--dir stubs/updates]
# It also answers requests sent to it as an HTTP proxy (absolute URLs), so a test can reach it on another port.
import argparse
import os
from http.server import HTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, quote, unquote
from xml.sax.saxutils import escape

LIST_NAME = "/updateslist.php"


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = url.netloc or self.headers.get("Host", "")
        folder = url.path.rsplit("/", 1)[0] if url.path.endswith(LIST_NAME) else url.path.split("/files/", 1)[0]
        files_path = folder + "/files/"
        if url.path.endswith(LIST_NAME):
            names = sorted(n for n in os.listdir(self.server.folder) if os.path.isfile(os.path.join(self.server.folder, n)))
            body = "<files>" + "".join(
                "<file><name>%s</name><url>%s</url></file>" % (escape(n), escape("http://" + host + files_path + quote(n)))
                for n in names) + "</files>"
            self.answer(body.encode("utf-8"), "text/xml; charset=utf-8")
        elif "/files/" in url.path:
            name = os.path.basename(unquote(url.path[len(files_path):]))
            path = os.path.join(self.server.folder, name)
            if name and os.path.isfile(path):
                with open(path, "rb") as f:
                    self.answer(f.read(), "application/octet-stream")
            else:
                self.send_error(404)
        else:
            self.send_error(404)

    def answer(self, body, content_type):
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    parser = argparse.ArgumentParser(description="Stand-in for the program's update server.")
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=80)
    parser.add_argument("--dir", default=os.path.join(here, "updates"))
    args = parser.parse_args()
    server = HTTPServer((args.host, args.port), Handler)
    server.folder = args.dir
    print("update server on http://%s:%d serving %s" % (args.host, server.server_port, args.dir), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
