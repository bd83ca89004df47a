#!/usr/bin/env python3
# 替身：代替 GetNetTimeHttp 访问的 HTTP 时间服务，经 http_proxy 到达。
# 每个 GET 都回答当前的 UTC+8 时间，格式 yyyy-MM-dd HH:mm:ss。用法：timeservice.py 端口
import datetime
import http.server
import sys


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        now = datetime.datetime.now(datetime.timezone(datetime.timedelta(hours=8)))
        body = now.strftime("%Y-%m-%d %H:%M:%S").encode()
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
