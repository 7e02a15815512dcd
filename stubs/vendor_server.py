#!/usr/bin/env python3
"""Stand-in for the vendor's ad and version servers, not the vendor's own: serves stubs/vendor/
on 127.0.0.1 over http (port 80) and https (port 443, with the certificate given)."""
import functools, http.server, os, ssl, sys, threading

def main(certificate, key):
    folder = os.path.join(os.path.dirname(os.path.abspath(__file__)), "vendor")
    handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=folder)
    plain = http.server.ThreadingHTTPServer(("127.0.0.1", 80), handler)
    secure = http.server.ThreadingHTTPServer(("127.0.0.1", 443), handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(certificate, key)
    secure.socket = context.wrap_socket(secure.socket, server_side=True)
    threading.Thread(target=secure.serve_forever, daemon=True).start()
    plain.serve_forever()

if __name__ == "__main__":
    main(sys.argv[1], sys.argv[2])
