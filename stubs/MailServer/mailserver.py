#!/usr/bin/env python3
"""Stand-in for the mail provider (not the real service): a small SMTP and POP3 server on
127.0.0.1 for RealMail.MailSender and RealMail.MailReceiver, which use ports 25 and 110.

  python3 mailserver.py --dir <mailbox folder> --account <user>:<password>:<address> [...]
                        [--smtp-port 25] [--pop-port 110]

Each account's mail is kept as one file a message in <mailbox folder>/<address>/.
"""
import argparse, base64, os, socketserver, threading, time

ACCOUNTS = {}          # user name -> (password, address)
ROOT = "."
LOCK = threading.Lock()


def mailbox(address):
    path = os.path.join(ROOT, address.lower())
    os.makedirs(path, exist_ok=True)
    return path


def store(address, data):
    with LOCK:
        name = "%d.eml" % time.time_ns()
        with open(os.path.join(mailbox(address), name), "wb") as f:
            f.write(data)


class Handler(socketserver.StreamRequestHandler):
    def send(self, line):
        self.wfile.write(line.encode("ascii") + b"\r\n")

    def read(self):
        line = self.rfile.readline()
        return None if not line else line.rstrip(b"\r\n")


class Smtp(Handler):
    def handle(self):
        self.send("220 stand-in SMTP ready")
        user, sender, rcpts = None, None, []
        while True:
            line = self.read()
            if line is None:
                return
            cmd = line.decode("latin-1")
            verb = cmd.split(" ")[0].upper()
            if verb in ("HELO", "EHLO"):
                self.send("250 hello")
            elif cmd.upper() == "AUTH LOGIN":
                self.send("334 VXNlcm5hbWU6")
                name = base64.b64decode(self.read() or b"").decode("utf-8", "replace")
                self.send("334 UGFzc3dvcmQ6")
                word = base64.b64decode(self.read() or b"").decode("utf-8", "replace")
                if name in ACCOUNTS and ACCOUNTS[name][0] == word:
                    user = name
                    self.send("235 authenticated")
                else:
                    self.send("535 authentication failed")
            elif cmd.upper().startswith("MAIL FROM:"):
                if user is None:
                    self.send("530 authentication required")
                else:
                    sender, rcpts = cmd[10:].strip(" <>"), []
                    self.send("250 ok")
            elif cmd.upper().startswith("RCPT TO:"):
                if sender is None:
                    self.send("503 need MAIL FROM")
                else:
                    rcpts.append(cmd[8:].strip(" <>"))
                    self.send("250 ok")
            elif verb == "DATA":
                if not rcpts:
                    self.send("503 need RCPT TO")
                    continue
                self.send("354 end with .")
                lines = []
                while True:
                    data = self.read()
                    if data is None:
                        return
                    if data == b".":
                        break
                    lines.append(data[1:] if data.startswith(b".") else data)
                for rcpt in rcpts:
                    store(rcpt, b"\r\n".join(lines) + b"\r\n")
                sender, rcpts = None, []
                self.send("250 queued")
            elif verb == "RSET":
                sender, rcpts = None, []
                self.send("250 ok")
            elif verb == "NOOP":
                self.send("250 ok")
            elif verb == "QUIT":
                self.send("221 bye")
                return
            else:
                self.send("502 not implemented")


class Pop3(Handler):
    def handle(self):
        self.send("+OK stand-in POP3 ready")
        user, files, deleted = None, None, set()
        try:
            while True:
                line = self.read()
                if line is None:
                    return
                cmd = line.decode("latin-1").split(" ")
                verb, args = cmd[0].upper(), cmd[1:]
                if files is None:
                    if verb == "USER" and args:
                        user = " ".join(args)
                        self.send("+OK")
                    elif verb == "PASS" and user in ACCOUNTS and ACCOUNTS[user][0] == " ".join(args):
                        box = mailbox(ACCOUNTS[user][1])
                        files = [os.path.join(box, f) for f in sorted(os.listdir(box))]
                        self.send("+OK logged in")
                    elif verb == "QUIT":
                        self.send("+OK bye")
                        return
                    else:
                        user = None
                        self.send("-ERR authentication failed")
                    continue
                live = [i for i in range(1, len(files) + 1) if i not in deleted]
                number = int(args[0]) if args and args[0].isdigit() else 0
                if verb == "STAT":
                    self.send("+OK %d %d" % (len(live), sum(os.path.getsize(files[i - 1]) for i in live)))
                elif verb == "LIST" and not args:
                    self.send("+OK %d messages" % len(live))
                    for i in live:
                        self.send("%d %d" % (i, os.path.getsize(files[i - 1])))
                    self.send(".")
                elif verb in ("LIST", "RETR", "DELE") and number not in live:
                    self.send("-ERR no such message")
                elif verb == "LIST":
                    self.send("+OK %d %d" % (number, os.path.getsize(files[number - 1])))
                elif verb == "RETR":
                    with open(files[number - 1], "rb") as f:
                        data = f.read()
                    self.send("+OK %d octets" % len(data))
                    for part in data.split(b"\r\n")[:-1] if data.endswith(b"\r\n") else data.split(b"\r\n"):
                        self.wfile.write((b"." + part if part.startswith(b".") else part) + b"\r\n")
                    self.send(".")
                elif verb == "DELE":
                    deleted.add(number)
                    self.send("+OK deleted")
                elif verb == "RSET":
                    deleted.clear()
                    self.send("+OK")
                elif verb == "NOOP":
                    self.send("+OK")
                elif verb == "QUIT":
                    for i in deleted:
                        os.remove(files[i - 1])
                    deleted.clear()
                    self.send("+OK bye")
                    return
                else:
                    self.send("-ERR unknown command")
        except OSError:
            pass    # the client closed; what QUIT deleted is already gone


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    global ROOT
    parser = argparse.ArgumentParser(description="stand-in mail provider (SMTP and POP3)")
    parser.add_argument("--dir", required=True)
    parser.add_argument("--account", action="append", default=[], help="user:password:address")
    parser.add_argument("--smtp-port", type=int, default=25)
    parser.add_argument("--pop-port", type=int, default=110)
    opts = parser.parse_args()
    ROOT = opts.dir
    os.makedirs(ROOT, exist_ok=True)
    for account in opts.account:
        user, password, address = account.split(":", 2)
        ACCOUNTS[user] = (password, address)
    servers = [Server(("127.0.0.1", opts.smtp_port), Smtp), Server(("127.0.0.1", opts.pop_port), Pop3)]
    for server in servers[1:]:
        threading.Thread(target=server.serve_forever, daemon=True).start()
    print("mail stand-in listening: SMTP %d, POP3 %d" % (opts.smtp_port, opts.pop_port), flush=True)
    servers[0].serve_forever()


if __name__ == "__main__":
    main()
