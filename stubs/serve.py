#!/usr/bin/env python3
# Local stand-in for the maker's site (WebSupport.OnlinePathRoot): serves the files of this folder over HTTP.
# The real site can't be reached here. Point the program at this one with INSTANTCSHARP_SITE=http://127.0.0.1:PORT
# (the coded address is used when the variable is not set). Usage: python3 stubs/serve.py [PORT]  (default 8765)
import functools
import http.server
import os
import sys

port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=os.path.dirname(os.path.abspath(__file__)))
with http.server.ThreadingHTTPServer(("127.0.0.1", port), handler) as server:
    print("Serving the site stand-in at http://127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()
