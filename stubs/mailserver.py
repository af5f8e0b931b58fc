# mailserver.py: a stand-in mail server for trying WeltaNex's alarm e-mail on this machine. It is
# not a real mail server: it listens on 127.0.0.1:25, offers STARTTLS (required before the login
# and the mail), accepts any login, and prints each message it receives. On its first run it
# makes a self-signed certificate for 127.0.0.1, mail-cert.pem and mail-key.pem, in the current
# folder; `cert-sync --user mail-cert.pem` makes Mono trust it. Needs Debian's python3-aiosmtpd.
import os, ssl, subprocess, time
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Debugging
from aiosmtpd.smtp import AuthResult

if not os.path.exists("mail-cert.pem"):
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", "mail-key.pem",
                    "-out", "mail-cert.pem", "-days", "365", "-subj", "/CN=127.0.0.1",
                    "-addext", "subjectAltName=IP:127.0.0.1"], check=True)
tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
tls.load_cert_chain("mail-cert.pem", "mail-key.pem")
# Mono's TLS client offers only signature algorithms below OpenSSL 3's default security level.
tls.set_ciphers("DEFAULT@SECLEVEL=0")
Controller(Debugging(), hostname="127.0.0.1", port=25, tls_context=tls, require_starttls=True,
           authenticator=lambda *args: AuthResult(success=True)).start()
while True:
    time.sleep(3600)
