# Stand-in for Twitter's REST API at api.twitter.com: OAuth 1.0a request_token / authorize /
# access_token, 1.1/account/verify_credentials.json, 1.1/search/tweets.json (q, since_id),
# 1.1/statuses/update.json, 1.1/friendships/create.json and lookup.json, with x-rate-limit
# headers. Every call must carry a valid HMAC-SHA1 signature made with a consumer secret and
# token secret the stand-in knows; others are refused with 401.
import base64
import hashlib
import hmac
import json
import re
import secrets
import time
import urllib.parse

from common import reply

HOST = "api.twitter.com"
RATE_WINDOW = 900
LIMITS = {"/1.1/search/tweets.json": 180, "/1.1/friendships/lookup.json": 15,
          "/1.1/account/verify_credentials.json": 15}


def prepare(state):
    data = state.data.setdefault("twitter", {})
    data.setdefault("consumers", {})
    data.setdefault("users", [])
    data.setdefault("statuses", [])
    data.setdefault("following", {})
    data.setdefault("request_tokens", {})
    data.setdefault("rate", {})
    data.setdefault("next_id", 500000000000000000)
    for s in data["statuses"]:
        if "id" not in s:
            s["id"] = data["next_id"]
            data["next_id"] += 1
        s.setdefault("created", int(time.time()) - 60)


def serves(state, host):
    return host in (HOST, "stream.twitter.com")


def enc(s):
    return urllib.parse.quote(s, safe="-_.~")


def oauth_params(req):
    """All parameters the signature covers, and the oauth ones apart."""
    params = urllib.parse.parse_qsl(req.query, keep_blank_values=True)
    if req.body and req.headers.get("Content-Type", "").startswith("application/x-www-form-urlencoded"):
        params += urllib.parse.parse_qsl(req.body.decode("ascii", "replace"), keep_blank_values=True)
    header = req.headers.get("Authorization", "")
    if header.startswith("OAuth "):
        for k, v in re.findall(r'([\w]+)="([^"]*)"', header):
            if k != "realm":
                params.append((urllib.parse.unquote(k), urllib.parse.unquote(v)))
    return params


def check_signature(state, req):
    """Returns (consumer key, token) when the request is signed right, else None."""
    data = state.data["twitter"]
    params = oauth_params(req)
    oauth = dict(params)
    consumer = oauth.get("oauth_consumer_key")
    if consumer not in data["consumers"] or oauth.get("oauth_signature_method") != "HMAC-SHA1":
        return None
    token = oauth.get("oauth_token", "")
    secret = ""
    if token:
        user = user_by_token(state, token)
        if user is not None:
            secret = user["secret"]
        elif token in data["request_tokens"]:
            secret = data["request_tokens"][token]["secret"]
        else:
            return None
    signed = sorted((enc(k), enc(v)) for k, v in params if k != "oauth_signature")
    base = "&".join([req.method, enc("%s://%s%s" % (req.scheme, req.host, req.path)),
                     enc("&".join("%s=%s" % kv for kv in signed))])
    key = enc(data["consumers"][consumer]) + "&" + enc(secret)
    want = base64.b64encode(hmac.new(key.encode(), base.encode(), hashlib.sha1).digest()).decode()
    if not hmac.compare_digest(want, oauth.get("oauth_signature", "")):
        return None
    return consumer, token


def user_by_token(state, token):
    for u in state.data["twitter"]["users"]:
        if u.get("token") == token:
            return u
    return None


def user_by_id(state, uid):
    for u in state.data["twitter"]["users"]:
        if u["id"] == uid:
            return u
    return None


def fail(status, code, message, headers=()):
    return reply(status, json.dumps({"errors": [{"code": code, "message": message}]}),
                 "application/json; charset=utf-8", headers)


def created_at(t):
    return time.strftime("%a %b %d %H:%M:%S +0000 %Y", time.gmtime(t))


def user_json(state, u):
    count = sum(1 for s in state.data["twitter"]["statuses"] if s["user"] == u["id"])
    return {"id": int(u["id"]), "id_str": u["id"], "name": u["name"], "screen_name": u["screen_name"],
            "location": u.get("location", ""), "description": u.get("description", ""),
            "profile_image_url": "http://pbs.twimg.com/profile_images/%s/normal.png" % u["id"], "url": None,
            "protected": False, "followers_count": sum(1 for f in state.data["twitter"]["following"].values() if u["id"] in f),
            "friends_count": len(state.data["twitter"]["following"].get(u["id"], [])),
            "profile_background_color": "C0DEED", "profile_text_color": "333333", "profile_link_color": "1DA1F2",
            "profile_sidebar_fill_color": "DDEEF6", "profile_sidebar_border_color": "C0DEED",
            "created_at": created_at(u.get("created", 1262304000)), "favourites_count": 0, "utc_offset": None,
            "time_zone": None, "profile_background_image_url": None, "statuses_count": count, "lang": "ja",
            "verified": False, "following": False, "listed_count": 0}


def status_json(state, s):
    return {"created_at": created_at(s["created"]), "id": s["id"], "id_str": str(s["id"]), "text": s["text"],
            "source": "web", "truncated": False, "favorited": False, "retweeted": False, "retweet_count": 0,
            "in_reply_to_status_id_str": None, "in_reply_to_user_id_str": None, "in_reply_to_screen_name": None,
            "user": user_json(state, user_by_id(state, s["user"]))}


def rate(state, user, path):
    """x-rate-limit headers for the user's window on this path; None when it is used up."""
    limit = LIMITS.get(path, 300)
    now = int(time.time())
    win = state.data["twitter"]["rate"].setdefault("%s %s" % (user["id"], path), {"reset": now + RATE_WINDOW, "used": 0})
    if now >= win["reset"]:
        win.update(reset=now + RATE_WINDOW, used=0)
    headers = [("x-rate-limit-limit", str(limit)), ("x-rate-limit-reset", str(win["reset"]))]
    if win["used"] >= limit:
        return None, headers + [("x-rate-limit-remaining", "0")]
    win["used"] += 1
    return True, headers + [("x-rate-limit-remaining", str(limit - win["used"]))]


def matches(text, q):
    text = text.lower()
    for term in q.split(" OR "):
        words = term.lower().split()
        if words and all(w in text for w in words):
            return True
    return False


def handle(state, req):
    with state.lock:
        if req.host != HOST:
            return reply(404, "Not Found")
        data = state.data["twitter"]
        if req.path == "/oauth/authorize":
            return authorize(state, req)
        signed = check_signature(state, req)
        if signed is None:
            return fail(401, 32, "Could not authenticate you.")
        consumer, token = signed
        args = dict(oauth_params(req))
        if req.path == "/oauth/request_token" and req.method == "POST":
            tok, sec = secrets.token_hex(16), secrets.token_hex(20)
            data["request_tokens"][tok] = {"secret": sec, "consumer": consumer,
                                           "verifier": "%07d" % secrets.randbelow(10 ** 7)}
            return reply(200, "oauth_token=%s&oauth_token_secret=%s&oauth_callback_confirmed=true" % (tok, sec),
                         "application/x-www-form-urlencoded")
        if req.path == "/oauth/access_token" and req.method == "POST":
            rt = data["request_tokens"].get(token)
            if rt is None or rt.get("user") is None or args.get("oauth_verifier") != rt["verifier"]:
                return reply(401, "Invalid request token.")
            del data["request_tokens"][token]
            u = user_by_id(state, rt["user"])
            return reply(200, "oauth_token=%s&oauth_token_secret=%s&user_id=%s&screen_name=%s"
                         % (u["token"], u["secret"], u["id"], u["screen_name"]), "application/x-www-form-urlencoded")
        user = user_by_token(state, token)
        if user is None:
            return fail(401, 89, "Invalid or expired token.")
        ok, headers = rate(state, user, req.path)
        if ok is None:
            return fail(429, 88, "Rate limit exceeded", headers)
        out = api(state, req, user, args)
        return out[0], out[1] + headers, out[2]


def api(state, req, user, args):
    data = state.data["twitter"]
    js = "application/json; charset=utf-8"
    if req.path == "/1.1/account/verify_credentials.json":
        return reply(200, json.dumps(user_json(state, user)), js)
    if req.path == "/1.1/search/tweets.json":
        q = args.get("q", "")
        since = int(args.get("since_id", "0") or 0)
        count = min(int(args.get("count", "15") or 15), 100)
        found = [s for s in sorted(data["statuses"], key=lambda s: -s["id"]) if s["id"] > since and matches(s["text"], q)]
        found = found[:count]
        max_id = found[0]["id"] if found else since
        return reply(200, json.dumps({"statuses": [status_json(state, s) for s in found],
                                      "search_metadata": {"max_id": max_id, "max_id_str": str(max_id), "since_id": since,
                                                          "since_id_str": str(since), "count": count,
                                                          "query": urllib.parse.quote(q)}}), js)
    if req.path == "/1.1/statuses/update.json" and req.method == "POST":
        text = args.get("status", "")
        if not text.strip():
            return fail(400, 170, "Missing required parameter: status.")
        if len(text) > 140:
            return fail(403, 186, "Status is over 140 characters.")
        if any(s["user"] == user["id"] and s["text"] == text for s in data["statuses"]):
            return fail(403, 187, "Status is a duplicate.")
        s = {"id": data["next_id"], "user": user["id"], "text": text, "created": int(time.time())}
        data["next_id"] += 1
        data["statuses"].append(s)
        return reply(200, json.dumps(status_json(state, s)), js)
    if req.path == "/1.1/friendships/create.json" and req.method == "POST":
        other = user_by_id(state, args.get("user_id", ""))
        if other is None:
            return fail(404, 108, "Cannot find specified user.")
        following = data["following"].setdefault(user["id"], [])
        if other["id"] not in following:
            following.append(other["id"])
        return reply(200, json.dumps(user_json(state, other)), js)
    if req.path == "/1.1/friendships/lookup.json":
        out = []
        for uid in args.get("user_id", "").split(","):
            other = user_by_id(state, uid)
            if other is not None:
                conn = [c for c, on in (("following", uid in data["following"].get(user["id"], [])),
                                        ("followed_by", user["id"] in data["following"].get(uid, []))) if on]
                out.append({"name": other["name"], "screen_name": other["screen_name"], "id": int(uid),
                            "id_str": uid, "connections": conn or ["none"]})
        return reply(200, json.dumps(out), js)
    return fail(404, 34, "Sorry, that page does not exist.")


def authorize(state, req):
    """The page the user opens in the browser: the stand-in's browser is signed in as the user
    named "browser_user" in the state, who grants access and is shown the PIN."""
    data = state.data["twitter"]
    tok = dict(urllib.parse.parse_qsl(req.query)).get("oauth_token", "")
    rt = data["request_tokens"].get(tok)
    uid = data.get("browser_user")
    if rt is None or uid is None:
        return reply(403, "<html><body>このページは無効です。</body></html>", "text/html; charset=utf-8")
    rt["user"] = uid
    return reply(200, "<html><body><p>連携アプリを認証しました。</p><p>PIN: <code>%s</code></p></body></html>"
                 % rt["verifier"], "text/html; charset=utf-8")
