# Request and reply shapes shared by the stand-in servers (see standin.py); no outside part.
import urllib.parse


class Request:
    """One HTTP request as the site modules see it."""

    def __init__(self, method, scheme, host, path, query, headers, body):
        self.method = method
        self.scheme = scheme
        self.host = host
        self.path = path
        self.query = query
        self.headers = headers
        self.body = body

    def args(self, encoding="utf-8"):
        """Query and form-body parameters, the body's last."""
        out = dict(urllib.parse.parse_qsl(self.query, keep_blank_values=True, encoding=encoding))
        ctype = self.headers.get("Content-Type", "")
        if self.body and ctype.startswith("application/x-www-form-urlencoded"):
            out.update(urllib.parse.parse_qsl(self.body.decode("ascii", "replace"),
                                              keep_blank_values=True, encoding=encoding))
        return out

    def cookies(self):
        out = {}
        for part in self.headers.get("Cookie", "").split(";"):
            if "=" in part:
                k, v = part.split("=", 1)
                out[k.strip()] = v.strip()
        return out


def reply(status, body=b"", ctype="text/plain; charset=utf-8", headers=None):
    if isinstance(body, str):
        body = body.encode("utf-8")
    return status, [("Content-Type", ctype)] + list(headers or []), body
