# Stand-in for Niconico live commentary (ニコニコ実況): the login at secure.nicovideo.jp, the
# jk.nicovideo.jp API (getflv, ng.owner, ng.client, getpostkey, v2_app/getchannels) and the
# XML-socket message server that getflv points at (127.0.0.1, its own port): NUL-terminated XML,
# <thread/> answered with the thread tag and the last chats, <chat> posts answered with
# chat_result and sent on to every reader of the thread.
import hashlib
import re
import secrets
import threading
import time
import urllib.parse
from xml.sax.saxutils import escape, quoteattr

from common import reply

LOGIN_HOST = "secure.nicovideo.jp"
API_HOST = "jk.nicovideo.jp"
readers = {}          # thread id -> list of sockets that asked for it
readers_lock = threading.Lock()
ATTR = re.compile(r'([a-z_]+)="([^"]*)"')
CHAT = re.compile(r'^<chat ([^>]*)>(.*)</chat>$', re.S)


def prepare(state):
    data = state.data.setdefault("nico", {})
    data.setdefault("sessions", {})
    data.setdefault("postkeys", {})
    now = int(time.time())
    data.setdefault("start_time", now - 3600)
    for ch in data.get("channels", []):
        ch.setdefault("ticket", "0x" + secrets.token_hex(4))
        ch.setdefault("ng_owner", [])
        ch.setdefault("ng_client", [])
        for i, c in enumerate(ch.setdefault("chats", [])):
            c["no"] = i + 1
            c.setdefault("date", now - 60 * (len(ch["chats"]) - i))
            c.setdefault("mail", "184")
            c.setdefault("premium", 0)
            c.setdefault("user_id", anon_id(ch["thread"], "seed%d" % i))
            c.setdefault("vpos", (c["date"] - data["start_time"]) * 100)


def serves(state, host):
    return host in (LOGIN_HOST, API_HOST, "www.nicovideo.jp")


def anon_id(thread, user):
    return hashlib.sha1(("%s|%s" % (thread, user)).encode()).hexdigest()[:27]


def channel(state, video=None, thread=None):
    for ch in state.data["nico"].get("channels", []):
        if ch["video"] == video or ch["thread"] == thread:
            return ch
    return None


def account(state, req):
    uid = state.data["nico"]["sessions"].get(req.cookies().get("user_session", ""))
    for a in state.data["nico"].get("accounts", []):
        if a["user_id"] == uid:
            return a
    return None


def handle(state, req):
    with state.lock:
        if req.host == LOGIN_HOST and req.path == "/secure/login" and req.method == "POST":
            return login(state, req)
        if req.host != API_HOST:
            return reply(404, "Not Found")
        args = req.args()
        if req.path == "/api/v2/getflv":
            return getflv(state, req, args.get("v", ""))
        if req.path in ("/api/v2/ng.owner", "/api/v2/ng.client"):
            ch = channel(state, video=args.get("video", "").strip())
            if ch is None:
                return reply(200, '<response_ng status="fail"><error><code>NOT_FOUND</code></error></response_ng>',
                             "text/xml; charset=utf-8")
            kind = "ng_owner" if req.path.endswith("owner") else "ng_client"
            items = "".join("<ngclient><type>word</type><source>%s</source></ngclient>" % escape(w) for w in ch[kind])
            return reply(200, '<response_ng status="ok">%s</response_ng>' % items, "text/xml; charset=utf-8")
        if req.path == "/api/v2/getpostkey":
            return getpostkey(state, req, args)
        if req.path == "/api/v2_app/getchannels":
            return getchannels(state)
        return reply(404, "Not Found")


def login(state, req):
    args = req.args()
    for a in state.data["nico"].get("accounts", []):
        if a["mail"] == args.get("mail") and a["password"] == args.get("password"):
            session = "user_session_%s_%s" % (a["user_id"], secrets.token_hex(16))
            state.data["nico"]["sessions"][session] = a["user_id"]
            return reply(200, "<html><body>ログインしました。</body></html>", "text/html; charset=utf-8",
                         [("Set-Cookie", "nickname=%s; path=/; domain=.nicovideo.jp" % urllib.parse.quote(a["nickname"])),
                          ("Set-Cookie", "user_session=%s; path=/; domain=.nicovideo.jp" % session),
                          ("x-niconico-id", a["user_id"])])
    return reply(200, "<html><body><div class=\"notice error\">メールアドレスまたはパスワードが間違っています</div></body></html>",
                 "text/html; charset=utf-8")


def getflv(state, req, video):
    acc = account(state, req)
    ch = channel(state, video=video)
    if acc is None:
        return reply(200, "error=invalid_login", "text/plain; charset=utf-8")
    if ch is None:
        return reply(200, "error=invalid_channel", "text/plain; charset=utf-8")
    start = state.data["nico"]["start_time"]
    pairs = [("done", "true"), ("thread_id", ch["thread"]), ("ms", "127.0.0.1"), ("ms_port", str(state.ms_port)),
             ("http_port", str(state.ms_port)), ("channel_no", str(ch["no"])), ("channel_name", ch["name"]),
             ("genre_id", str(ch.get("genre", 1))), ("twitter_enabled", "1" if ch.get("hashtag") else "0"),
             ("vip_follower_disabled", "0"), ("twitter_vip_mode_count", "0"),
             ("twitter_hashtag", ch.get("hashtag", "")), ("twitter_api_url", "http://jk.nicovideo.jp/api/v2/twitterapi?v=" + video),
             ("base_time", str(start)), ("open_time", str(start)), ("start_time", str(start)),
             ("end_time", str(start + 86400)), ("user_id", acc["user_id"]),
             ("is_premium", str(acc.get("premium", 0))), ("nickname", acc["nickname"])]
    return reply(200, "&".join("%s=%s" % (k, urllib.parse.quote(v)) for k, v in pairs), "text/plain; charset=utf-8")


def getpostkey(state, req, args):
    acc = account(state, req)
    ch = channel(state, thread=args.get("thread"))
    # The key is handed only to the player, which sends its own address as Referer.
    if (acc is None or ch is None or not args.get("block_no", "").isdigit()
            or "/swfs/" not in req.headers.get("Referer", "")):
        return reply(200, "error_code=1", "text/plain")
    key = secrets.token_hex(12)
    state.data["nico"]["postkeys"][key] = {"thread": ch["thread"], "block": int(args["block_no"]), "user_id": acc["user_id"]}
    return reply(200, "postkey=" + key, "text/plain")


def getchannels(state):
    out = ['<?xml version="1.0" encoding="utf-8"?>', '<channels status="ok">']
    now = time.time()
    for ch in state.data["nico"].get("channels", []):
        kind = ch.get("kind", "channel")
        force = sum(1 for c in ch["chats"] if c["date"] > now - 60)
        extra = "<no>%d</no>" % ch["no"] if kind == "channel" else ""
        if kind == "radio_channel":
            extra += "<radiko_id>%s</radiko_id>" % escape(ch.get("radiko_id", ""))
        out.append("<%s><id>%d</id>%s<name>%s</name><video>%s</video><thread><id>%s</id><last_res>%d</last_res>"
                   "<force>%d</force></thread></%s>" % (kind, ch["id"], extra, escape(ch["name"]), ch["video"],
                                                         ch["thread"], len(ch["chats"]), force, kind))
    out.append("</channels>")
    return reply(200, "\n".join(out), "text/xml; charset=utf-8")


def chat_xml(ch, c):
    return "<chat thread=\"%s\" no=\"%d\" vpos=\"%d\" date=\"%d\" mail=%s user_id=\"%s\" premium=\"%d\"%s>%s</chat>" % (
        ch["thread"], c["no"], c["vpos"], c["date"], quoteattr(c["mail"]), c["user_id"], c["premium"],
        ' anonymity="1"' if "184" in c["mail"].split() else "", escape(c["body"]))


def add_chat(state, ch, user_id, mail, body, vpos, premium):
    anonymous = "184" in mail.split()
    c = {"no": len(ch["chats"]) + 1, "date": int(time.time()), "mail": mail, "premium": premium, "vpos": vpos,
         "user_id": anon_id(ch["thread"], user_id) if anonymous else user_id, "body": body}
    ch["chats"].append(c)
    line = (chat_xml(ch, c) + "\0").encode("utf-8")
    with readers_lock:
        for sock in list(readers.get(ch["thread"], [])):
            try:
                sock.sendall(line)
            except OSError:
                readers[ch["thread"]].remove(sock)
    return c


def unescape(text):
    return (text.replace("&lt;", "<").replace("&gt;", ">").replace("&quot;", '"')
            .replace("&#39;", "'").replace("&amp;", "&"))


def on_message(state, sock, msg):
    with state.lock:
        if msg.startswith("<thread "):
            attrs = dict(ATTR.findall(msg))
            ch = channel(state, thread=attrs.get("thread"))
            if ch is None:
                sock.sendall(('<thread resultcode="1" thread=%s/>\0' % quoteattr(attrs.get("thread", ""))).encode())
                return
            res_from = abs(int(attrs.get("res_from", "0") or 0))
            lines = ['<thread resultcode="0" thread="%s" last_res="%d" ticket="%s" revision="1" server_time="%d"/>'
                     % (ch["thread"], len(ch["chats"]), ch["ticket"], int(time.time()))]
            lines += [chat_xml(ch, c) for c in ch["chats"][-res_from:] if res_from]
            sock.sendall("".join(l + "\0" for l in lines).encode("utf-8"))
            with readers_lock:
                readers.setdefault(ch["thread"], []).append(sock)
            return
        m = CHAT.match(msg)
        if m:
            attrs = dict(ATTR.findall(m.group(1)))
            ch = channel(state, thread=attrs.get("thread"))
            key = state.data["nico"]["postkeys"].get(attrs.get("postkey", ""))
            status = 0
            if ch is None:
                status = 2
            elif attrs.get("ticket") != ch["ticket"]:
                status = 3
            elif key is None or key["thread"] != ch["thread"] or key["user_id"] != attrs.get("user_id"):
                status = 4
            elif key["block"] != len(ch["chats"]) // 100:
                status = 8
            elif not unescape(m.group(2)).strip():
                status = 1
            no = 0
            if status == 0:
                no = add_chat(state, ch, attrs["user_id"], unescape(attrs.get("mail", "")), unescape(m.group(2)),
                              int(attrs.get("vpos", "0") or 0), int(attrs.get("premium", "0") or 0))["no"]
            try:
                sock.sendall(('<chat_result thread=%s status="%d" no="%d"/>\0'
                              % (quoteattr(attrs.get("thread", "")), status, no)).encode())
            except OSError:
                pass


def client(state, sock):
    buf = b""
    try:
        while True:
            data = sock.recv(4096)
            if not data:
                break
            buf += data
            while b"\0" in buf:
                msg, buf = buf.split(b"\0", 1)
                if msg:
                    on_message(state, sock, msg.decode("utf-8", "replace"))
    except OSError:
        pass
    finally:
        with readers_lock:
            for socks in readers.values():
                if sock in socks:
                    socks.remove(sock)
        sock.close()


def message_server(state, listener):
    while True:
        sock, _ = listener.accept()
        threading.Thread(target=client, args=(state, sock), daemon=True).start()


def control_chat(state, args):
    with state.lock:
        ch = channel(state, video=args.get("video"))
        if ch is None:
            return reply(404, "no such channel\n")
        c = add_chat(state, ch, args.get("user_id", "control"), args.get("mail", "184"), args["body"],
                     int((time.time() - state.data["nico"]["start_time"]) * 100), 0)
        return reply(200, "%d\n" % c["no"])
