# Stand-in for the MelneLin ("TCNote") web API at service.example (http) and notes.example
# (https): the JSON envelope {"version":"3.0","order":..,"params":..} answered with
# {"status":0,"result":..} or {"status":-1,"error":{"code":..,"message":..}}. Orders served:
# account login / loginCookie; realive apiSearch, get, selectByRealiveIdList, delete; info
# selectInformationList, notification, open; userInfo openUserInfo, deleteUserInfo. The user is
# known by the accountName / accessToken / accessTokenSecret cookies that login hands out.
import json
import secrets
import time

from common import reply

HOSTS = ("service.example", "notes.example")
NOT_LOGGED_IN = (101, "ログインしてください。")


class ApiError(Exception):
    def __init__(self, code, message):
        Exception.__init__(self, message)
        self.code = code
        self.message = message


def prepare(state):
    data = state.data.setdefault("melnelin", {})
    for key in ("accounts", "realives", "informations", "userInformations"):
        data.setdefault(key, [])


def serves(state, host):
    return host in HOSTS


def date(seconds):
    return None if seconds is None else {"time": int(seconds * 1000)}


def find(items, key, value):
    for item in items:
        if item[key] == value:
            return item
    return None


def account_json(state, account_id):
    a = find(state.data["melnelin"]["accounts"], "accountId", account_id)
    if a is None:
        return None
    return {"accountId": a["accountId"], "accountName": a["accountName"], "userName": a["userName"],
            "accountType": a.get("accountType", "0"), "premium": a.get("premium", 0), "createDate": date(a.get("created", 0))}


def realive_json(state, r):
    m = dict(r["media"])
    media = {"mediaId": r["realiveId"] + "-m", "createUser": account_json(state, r["createUser"]),
             "createDate": date(r["created"]), "mediaType": m.pop("mediaType")}
    media.update(m)
    return {"realiveId": r["realiveId"], "realiveName": r["realiveName"], "description": r.get("description", ""),
            "createUser": account_json(state, r["createUser"]), "createDate": date(r["created"]),
            "modifyDate": date(r.get("modified")), "startDate": date(r["start"]), "endDate": date(r["end"]),
            "thumbnailUrl": r.get("thumbnailUrl"), "permission": r.get("permission", 0), "mediaInfo": media,
            "recordList": [], "reserveList": [],
            "tagInfoList": [{"tag": {"tagId": "t-" + t, "tagName": t}, "realiveId": r["realiveId"], "tagIndex": i,
                             "createDate": date(r["created"])} for i, t in enumerate(r.get("tags", []))]}


def info_json(i):
    return {"informationId": i["informationId"], "title": i["title"], "information": i["information"],
            "createDate": date(i["created"]), "modifyDate": date(i.get("modified", i["created"]))}


def user_info_json(state, i):
    return {"informationId": i["informationId"], "infoType": i.get("infoType", 0),
            "account": account_json(state, i["accountId"]), "title": i["title"], "information": i["information"],
            "createDate": date(i["created"]), "modifyDate": date(i.get("modified", i["created"]))}


def current_account(state, req):
    c = req.cookies()
    for a in state.data["melnelin"]["accounts"]:
        if (a["accountName"] == c.get("accountName") and a.get("accessToken")
                and a["accessToken"] == c.get("accessToken") and a["accessTokenSecret"] == c.get("accessTokenSecret")):
            return a
    return None


def need_login(state, req):
    a = current_account(state, req)
    if a is None:
        raise ApiError(*NOT_LOGGED_IN)
    return a


def login_result(state, a):
    a["accessToken"], a["accessTokenSecret"] = secrets.token_hex(16), secrets.token_hex(20)
    out = account_json(state, a["accountId"])
    out["cookieInfo"] = {"accountName": a["accountName"], "accessToken": a["accessToken"],
                         "accessTokenSecret": a["accessTokenSecret"], "expireDate": date(time.time() + 30 * 86400),
                         "serviceId": "melnelin"}
    return out


def order(state, req, path, name, params):
    data = state.data["melnelin"]
    if path == "/genapi/account" and name == "login":
        a = find(data["accounts"], "accountName", params.get("account"))
        if a is None or a["password"] != params.get("password"):
            raise ApiError(102, "アカウント名またはパスワードが違います。")
        return login_result(state, a)
    if path == "/genapi/account" and name == "loginCookie":
        c = params.get("cookieInfo") or {}
        a = find(data["accounts"], "accountName", c.get("accountName"))
        if a is None or not a.get("accessToken") or (a["accessToken"], a["accessTokenSecret"]) != (c.get("accessToken"), c.get("accessTokenSecret")):
            raise ApiError(103, "ログイン情報の有効期限が切れました。")
        return login_result(state, a)
    if path == "/genapi/realivesearch" and name == "apiSearch":
        return search(state, params)
    if path == "/api/realive" and name in ("get", "delete"):
        r = find(data["realives"], "realiveId", params.get("realiveId"))
        if r is None:
            raise ApiError(201, "実況が見つかりません。")
        if name == "get":
            return realive_json(state, r)
        if need_login(state, req)["accountId"] != r["createUser"]:
            raise ApiError(202, "自分の実況以外は削除できません。")
        data["realives"].remove(r)
        return None
    if path == "/api/realive" and name == "selectByRealiveIdList":
        ids = params.get("realiveIdList") or []
        return [realive_json(state, r) for r in data["realives"] if r["realiveId"] in ids]
    if path == "/api/info" and name in ("selectInformationList", "notification"):
        infos = [info_json(i) for i in sorted(data["informations"], key=lambda i: -i["created"])]
        if name == "notification":
            return infos
        a = current_account(state, req)
        mine = [user_info_json(state, i) for i in data["userInformations"] if a is not None and i["accountId"] == a["accountId"]]
        return {"informationList": infos, "userInformationList": mine}
    if path == "/api/info" and name == "open":
        i = find(data["informations"], "informationId", params.get("informationId"))
        if i is None:
            raise ApiError(301, "インフォメーションが見つかりません。")
        return info_json(i)
    if path == "/api/userInfo" and name in ("openUserInfo", "deleteUserInfo"):
        a = need_login(state, req)
        wanted = params.get("informationId") if name == "openUserInfo" else params.get("userInformationId")
        i = find(data["userInformations"], "informationId", wanted)
        if i is None or i["accountId"] != a["accountId"]:
            raise ApiError(301, "インフォメーションが見つかりません。")
        if name == "openUserInfo":
            return user_info_json(state, i)
        data["userInformations"].remove(i)
        return None
    raise ApiError(901, "このサービスでは%sは使えません。" % name)


def search(state, p):
    now = time.time()
    hits = []
    for r in state.data["melnelin"]["realives"]:
        kw = p.get("keyword")
        if kw:
            text = " ".join(r.get("tags", [])) if p.get("keywordType") == 1 else r["realiveName"] + " " + r.get("description", "")
            if kw not in text:
                continue
        if p.get("startDate") and r["end"] * 1000 < p["startDate"]["time"]:
            continue
        if p.get("endDate") and r["start"] * 1000 > p["endDate"]["time"]:
            continue
        status = "before" if r["start"] > now else ("end" if r["end"] <= now else "run")
        wanted = [s for s in ("before", "run", "end") if p.get(s + "Status")]
        if wanted and status not in wanted:
            continue
        hits.append(r)
    hits.sort(key=lambda r: -r["start"])
    offset, count = int(p.get("offset") or 0), int(p.get("count") or 20)
    return {"count": len(hits), "searchResultList": [realive_json(state, r) for r in hits[offset:offset + count]]}


def handle(state, req):
    with state.lock:
        try:
            if req.method != "POST":
                raise ApiError(900, "POSTで送ってください。")
            try:
                body = json.loads(req.body.decode("utf-8"))
            except ValueError:
                raise ApiError(900, "要求の形式が正しくありません。")
            if body.get("version") != "3.0":
                raise ApiError(902, "このバージョンのアプリケーションには対応していません。")
            result = order(state, req, req.path, body.get("order"), body.get("params") or {})
            out = {"status": 0, "result": result}
        except ApiError as e:
            out = {"status": -1, "error": {"code": e.code, "message": e.message}}
        return reply(200, json.dumps(out, ensure_ascii=False), "application/json; charset=utf-8")
