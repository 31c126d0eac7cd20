# The club's FTP server here, TLS only: /usr/bin/python3 tests/ftp_server.py FOLDER CERT_AND_KEY.pem
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import TLS_FTPHandler as Handler
from pyftpdlib.servers import FTPServer

Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_user("clubuser", "FTP_PASSWORD_PLACEHOLDER", sys.argv[1])
Handler.certfile = sys.argv[2]
Handler.tls_control_required = Handler.tls_data_required = True
FTPServer(("127.0.0.1", 21), Handler).serve_forever()
