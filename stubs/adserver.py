# Stand-in for the ad server: answers each POST on 127.0.0.1:PORT with LEVEL.
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

class Handler(BaseHTTPRequestHandler):
	def do_POST(self):
		self.rfile.read(int(self.headers['Content-Length']))
		self.send_response(200)
		self.end_headers()
		self.wfile.write(sys.argv[2].encode())

ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
