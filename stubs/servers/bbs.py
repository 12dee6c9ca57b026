# Stand-in for the 2ch-style board servers (menu.2ch.net / menu.2ch.sc / menu.open2ch.net and the
# board hosts they list): bbsmenu.html, <board>/subject.txt, <board>/dat/<key>.dat with the
# Range / ETag / If-Modified-Since answers a Monazilla client relies on, and test/bbs.cgi posting
# with its confirmation step and cookies. Text is Shift_JIS (cp932) as on the real servers.
import base64
import hashlib
import secrets
import time
import urllib.parse
from email.utils import formatdate, parsedate_to_datetime

from common import reply

ENC = "cp932"
MENU_HOSTS = {"menu.2ch.net": "net", "menu.2ch.sc": "sc", "menu.open2ch.net": "open"}
WEEKDAYS = "月火水木金土日"
HIDDEN_NAME = "yuki"
OVER_LINE = ("１００１<><>Over 1000 Thread<>このスレッドは１０００を超えました。 <br> "
             "もう書けないので、新しいスレッドを立ててくださいです。。。 <>\n")


def prepare(state):
    data = state.data.setdefault("2ch", {})
    data.setdefault("menus", {})
    data.setdefault("threads", [])
    data.setdefault("visitors", {})
    for th in data["threads"]:
        base = th.get("modified") or int(time.time()) - 60 * len(th["posts"])
        for i, p in enumerate(th["posts"]):
            p.setdefault("time", base + i)
            p.setdefault("mail", "")
            p.setdefault("name", "")
            p.setdefault("id", post_id(p["name"], p["time"], th["board"]))
        th["modified"] = max([p["time"] for p in th["posts"]] + [0])
        th.setdefault("datout", False)
        th["stopped"] = th.get("stopped", False) or len(th["posts"]) >= 1000


def board_hosts(state):
    hosts = set()
    for menu in state.data["2ch"]["menus"].values():
        for cat in menu:
            for b in cat["boards"]:
                hosts.add(urllib.parse.urlsplit(b["url"]).hostname)
    return hosts


def serves(state, host):
    return host in MENU_HOSTS or host in board_hosts(state)


def esc(text):
    return (text.replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;")
            .replace('"', "&quot;").replace("\r\n", "\n").replace("\n", " <br> "))


def post_id(who, when, board):
    day = time.strftime("%Y%m%d", time.gmtime(when + 9 * 3600))
    digest = hashlib.md5(("%s|%s|%s" % (who, day, board)).encode("utf-8")).digest()
    return base64.b64encode(digest).decode("ascii")[:8]


def date_text(when):
    t = time.gmtime(when + 9 * 3600)   # board time is JST
    return "%s(%s) %s.%02d" % (time.strftime("%Y/%m/%d", t), WEEKDAYS[t.tm_wday],
                               time.strftime("%H:%M:%S", t), int((when % 1) * 100))


def dat_bytes(th):
    lines = []
    for i, p in enumerate(th["posts"]):
        name = esc(p["name"]) or "名無しさん"
        lines.append("%s<>%s<>%s ID:%s<>%s<>%s\n" % (name, esc(p["mail"]), date_text(p["time"]), p["id"],
                                                     esc(p["body"]), esc(th["title"]) if i == 0 else ""))
    if len(th["posts"]) >= 1000:
        lines.append(OVER_LINE)
    return "".join(lines).encode(ENC, "replace")


def find_thread(state, host, bbs, key):
    for th in state.data["2ch"]["threads"]:
        u = urllib.parse.urlsplit(th["board"])
        if u.hostname == host and u.path.strip("/") == bbs and th["key"] == key:
            return th
    return None


def add_post(th, name, mail, body, who):
    now = time.time()
    # Each change moves the thread's time on by at least a second, so If-Modified-Since (whole
    # seconds) always sees it.
    th["modified"] = max(int(now), th["modified"] + 1)
    th["posts"].append({"name": name, "mail": mail, "body": body, "time": th["modified"] + (now % 1),
                        "id": post_id(who, now, th["board"])})
    if len(th["posts"]) >= 1000:
        th["stopped"] = True


def handle(state, req):
    with state.lock:
        if req.host in MENU_HOSTS:
            if req.path != "/bbsmenu.html":
                return reply(404, "Not Found")
            return menu(state, MENU_HOSTS[req.host])
        if req.path == "/test/bbs.cgi" and req.method == "POST":
            return bbs_cgi(state, req)
        parts = req.path.strip("/").split("/")
        if len(parts) == 2 and parts[1] == "subject.txt":
            return subject(state, req, parts[0])
        if len(parts) == 3 and parts[1] == "dat" and parts[2].endswith(".dat"):
            return dat(state, req, parts[0], parts[2][:-4])
        return reply(404, "Not Found")


def menu(state, kind):
    out = ["<HTML><HEAD><META http-equiv=\"Content-Type\" content=\"text/html; charset=Shift_JIS\">",
           "<TITLE>BBS MENU</TITLE></HEAD><BODY>"]
    for cat in state.data["2ch"]["menus"].get(kind, []):
        out.append("<BR><BR><B>%s</B><BR>" % cat["category"])
        for b in cat["boards"]:
            out.append("<A HREF=%s>%s</A><br>" % (b["url"], b["name"]))
    out.append("</BODY></HTML>")
    return reply(200, "\n".join(out).encode(ENC, "replace"), "text/html; charset=Shift_JIS")


def etag_of(body, modified):
    return '"%x-%x"' % (len(body), modified)


def cache_headers(body, modified):
    return [("ETag", etag_of(body, modified)), ("Last-Modified", formatdate(modified, usegmt=True))]


def not_modified(req, body, modified):
    ims = req.headers.get("If-Modified-Since")
    if ims:
        try:
            if modified <= parsedate_to_datetime(ims).timestamp():
                return True
        except (TypeError, ValueError):
            pass
    inm = req.headers.get("If-None-Match")
    return inm is not None and inm.strip('"') == etag_of(body, modified).strip('"')


def subject(state, req, bbs):
    threads = [th for th in state.data["2ch"]["threads"]
               if urllib.parse.urlsplit(th["board"]).hostname == req.host
               and urllib.parse.urlsplit(th["board"]).path.strip("/") == bbs and not th["datout"]]
    if not threads and not any(urllib.parse.urlsplit(b["url"]).path.strip("/") == bbs
                               for m in state.data["2ch"]["menus"].values() for c in m for b in c["boards"]):
        return reply(404, "Not Found")
    threads.sort(key=lambda th: th["modified"], reverse=True)
    body = "".join("%s.dat<>%s (%d)\n" % (th["key"], esc(th["title"]), len(th["posts"]) + (1 if len(th["posts"]) >= 1000 else 0))
                   for th in threads).encode(ENC, "replace")
    modified = max([th["modified"] for th in threads] + [0])
    if not_modified(req, body, modified):
        return reply(304, b"", headers=cache_headers(body, modified))
    return reply(200, body, "text/plain; charset=Shift_JIS", cache_headers(body, modified))


def dat(state, req, bbs, key):
    th = find_thread(state, req.host, bbs, key)
    if th is None:
        return reply(404, "Not Found")
    if th["datout"]:
        # A thread gone to the archive answers 203 with no body; the client then marks it out.
        return reply(203, b"", "text/plain")
    body = dat_bytes(th)
    headers = cache_headers(body, th["modified"])
    if not_modified(req, body, th["modified"]):
        return reply(304, b"", headers=headers)
    rng = req.headers.get("Range", "")
    if rng.startswith("bytes="):
        start = int(rng[6:].split("-")[0] or 0)
        if start >= len(body):
            # The file is shorter than what the client holds: posts were removed.
            return reply(416, b"", "text/plain", headers + [("Content-Range", "bytes */%d" % len(body))])
        return reply(206, body[start:], "text/plain",
                     headers + [("Content-Range", "bytes %d-%d/%d" % (start, len(body) - 1, len(body)))])
    return reply(200, body, "text/plain", headers)


def page(kind, title, text, cookies=()):
    html = ("<html><!-- 2ch_X:%s --><head><title>%s</title>"
            "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=Shift_JIS\"></head>"
            "<body>%s</body></html>" % (kind, title, text))
    return reply(200, html.encode(ENC, "replace"), "text/html; charset=Shift_JIS",
                 [("Set-Cookie", c) for c in cookies])


def error(text):
    return page("error", "ＥＲＲＯＲ！", "<b>ＥＲＲＯＲ：%s</b><br>" % text)


def bbs_cgi(state, req):
    args = req.args(ENC)
    cookies = req.cookies()
    bbs, key = args.get("bbs", ""), args.get("key", "")
    th = find_thread(state, req.host, bbs, key)
    if th is None or th["datout"]:
        return error("該当するスレッドは存在しません。")
    referer = req.headers.get("Referer", "")
    if urllib.parse.urlsplit(referer).hostname != req.host:
        return error("ブラウザ変ですよん。")
    visitors = state.data["2ch"]["visitors"]
    visitor = visitors.get(cookies.get("PON", ""))
    if visitor is None or visitor["hap"] != cookies.get("HAP"):
        pon, hap, hidden = secrets.token_hex(8), secrets.token_hex(12), secrets.token_hex(6)
        visitors[pon] = {"hap": hap, "hidden": hidden}
        return page("cookie", "■ 書き込み確認 ■",
                    "書き込み確認します。<br>投稿者は、投稿に関して発生する責任が全て投稿者に帰すことを承諾します。<br>"
                    "<form method=POST action=\"../test/bbs.cgi\">"
                    "<input type=hidden name=\"%s\" value=\"%s\">"
                    "<input type=submit value=\"上記全てを承諾して書き込む\" name=\"submit\"></form>" % (HIDDEN_NAME, hidden),
                    ["PON=%s; path=/" % pon, "HAP=%s; path=/" % hap])
    if visitor["hidden"] not in (args.get(HIDDEN_NAME), cookies.get(HIDDEN_NAME)):
        return page("cookie", "■ 書き込み確認 ■",
                    "書き込み確認します。<form method=POST action=\"../test/bbs.cgi\">"
                    "<input type=hidden name=\"%s\" value=\"%s\">"
                    "<input type=submit value=\"上記全てを承諾して書き込む\" name=\"submit\"></form>" % (HIDDEN_NAME, visitor["hidden"]),
                    ["PON=%s; path=/" % cookies["PON"], "HAP=%s; path=/" % visitor["hap"]])
    if th["stopped"]:
        return error("このスレッドは１０００を超えました。もう書けないので、新しいスレッドを立ててくださいです。。。")
    body = args.get("MESSAGE", "")
    if not body.strip():
        return error("本文がありません！")
    add_post(th, args.get("FROM", ""), args.get("mail", ""), body, cookies["PON"])
    pren = urllib.parse.quote(args.get("FROM", ""), encoding=ENC)
    return page("true", "書きこみました。", "書きこみが終わりました。<br><br>画面を切り替えるまでしばらくお待ち下さい。",
                ["%s=%s; path=/" % (HIDDEN_NAME, visitor["hidden"]), "PREN=%s; path=/" % pren])


def control_res(state, args):
    with state.lock:
        u = urllib.parse.urlsplit(args["board"])
        th = find_thread(state, u.hostname, u.path.strip("/"), str(args["key"]))
        if th is None:
            return reply(404, "no such thread\n")
        add_post(th, args.get("name", ""), args.get("mail", ""), args["body"], "control")
        return reply(200, "%d\n" % len(th["posts"]))


def control_datout(state, args):
    with state.lock:
        u = urllib.parse.urlsplit(args["board"])
        th = find_thread(state, u.hostname, u.path.strip("/"), str(args["key"]))
        if th is None:
            return reply(404, "no such thread\n")
        th["datout"] = True
        return reply(200, "ok\n")


def control_thread(state, args):
    with state.lock:
        th = {"board": args["board"], "key": str(args["key"]), "title": args["title"], "posts": [],
              "modified": int(time.time()), "datout": False, "stopped": False}
        state.data["2ch"]["threads"].append(th)
        for body in args.get("posts", []):
            add_post(th, "", "", body, "control")
        return reply(200, "ok\n")
