#!/usr/bin/env python3
"""Stand-in for the web servers the programs talk to, run on this machine (127.0.0.1) only.

It stands in for:
  * the Nvidia store's stock API that Nvidia Stock Alerter polls
      GET /partner/v1/feinventory?status=1&skus=<SKU>&locale=<locale>
    answered from data/stock.json, plus the product pages its answers link to (GET /product/<SKU>?locale=<locale>);
  * the framework's update server (Velberex Updater / WindowsUpdate): per product, from data/updates/<product>.json
      GET /products/<product>/update/update.cat.huu        the UpdateCatalog of the newest release
      GET /products/<product>/update/changelog.huc         the Changelog of all releases
      GET /products/<product>/update/download/<file>       an installer from data/downloads/
      GET /products/<product>/                             the download page;
  * the exception-report proxy script that GitHubProxyExceptionService posts to
      POST /api/github
    which checks the HFW-* headers against data/exceptions.json and keeps each accepted report as a file.

Usage: server.py <port> [--data DIR] [--reports DIR]
  A port of 0 takes any free port. The chosen address is printed as the first line, e.g. http://127.0.0.1:8765/
  --data     the data folder (default: data/ beside this file); it is read again on every request
  --reports  where accepted exception reports are kept (default: <temp>/velberex-exception-reports)
Python 3 standard library only.
"""

import argparse
import hashlib
import html
import json
import os
import re
import sys
import tempfile
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlsplit


def version_key(text):
    return tuple(int(part) for part in text.split("."))


class Handler(BaseHTTPRequestHandler):
    server_version = "VelberexStandIn/1.0"

    # --- helpers -------------------------------------------------------------------------------------------------

    def load(self, *parts):
        with open(os.path.join(self.server.data, *parts), encoding="utf-8") as f:
            return json.load(f)

    def base(self):
        return "http://" + self.headers.get("Host", "%s:%d" % self.server.server_address)

    def send(self, status, body, content_type="application/json; charset=utf-8"):
        if not isinstance(body, bytes):
            body = (json.dumps(body, indent=1) if not isinstance(body, str) else body).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def error(self, status, message):
        self.send(status, {"success": False, "message": message})

    def log_message(self, format, *args):
        sys.stderr.write("%s %s\n" % (self.log_date_time_string(), format % args))

    # --- routing -------------------------------------------------------------------------------------------------

    def do_GET(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        routes = [
            (r"/partner/v1/feinventory", self.inventory),
            (r"/product/([^/]+)", self.product_page),
            (r"/products/([a-z0-9-]+)/update/update\.cat\.huu", self.catalog),
            (r"/products/([a-z0-9-]+)/update/changelog\.huc", self.changelog),
            (r"/products/([a-z0-9-]+)/update/download/([^/]+)", self.download),
            (r"/products/([a-z0-9-]+)/", self.download_page),
        ]
        for pattern, route in routes:
            match = re.fullmatch(pattern, url.path)
            if match:
                return route(query, *match.groups())
        self.error(404, "Nothing here: " + url.path)

    do_HEAD = do_GET

    def do_POST(self):
        if urlsplit(self.path).path != "/api/github":
            return self.error(404, "Nothing here: " + self.path)
        self.exception_report()

    # --- the store's stock API -----------------------------------------------------------------------------------

    def inventory(self, query):
        if query.get("status") != "1" or not query.get("skus") or not query.get("locale"):
            return self.error(400, "status=1, skus and locale are required.")
        stock = self.load("stock.json")
        locale = query["locale"].lower()
        country = stock["locales"].get(locale)
        skus = [s.upper() for s in query["skus"].split(",")]
        offers = [o for o in stock["offers"] if o["sku"].upper() in skus and o["locale"].lower() == locale]
        if country is None or not offers:
            # The store knows no such product in that country.
            return self.send(200, {"success": False, "listMap": []})
        records = []
        for offer in offers:
            in_stock = offer["stock"] > 0
            records.append({
                "is_active": "true" if in_stock else "false",
                "product_url": "%s/product/%s?locale=%s" % (self.base(), quote(offer["sku"].upper()), quote(locale)) if in_stock else "",
                "price": "%.2f" % offer["price"],
                "fe_sku": "%s_%s" % (offer["sku"].upper(), country),
                "locale": country,
            })
        self.send(200, {"success": True, "listMap": records})

    def product_page(self, query, sku):
        stock = self.load("stock.json")
        locale = query.get("locale", "").lower()
        offer = next((o for o in stock["offers"] if o["sku"].upper() == sku.upper() and o["locale"].lower() == locale), None)
        if offer is None:
            return self.send(404, "<p>No such product.</p>", "text/html; charset=utf-8")
        name = next((p["name"] for p in stock["products"] if p["sku"].upper() == sku.upper()), sku)
        self.send(200, "<h1>%s</h1><p>%s%.2f: %d in stock</p>" % (html.escape(name), html.escape(stock["currencies"].get(locale, "")), offer["price"], offer["stock"]),
                  "text/html; charset=utf-8")

    # --- the update server ---------------------------------------------------------------------------------------

    def releases(self, product):
        path = os.path.join(self.server.data, "updates", product + ".json")
        if not os.path.isfile(path):
            return None
        data = self.load("updates", product + ".json")
        return data, sorted(data["Releases"], key=lambda r: version_key(r["Version"]), reverse=True)

    def catalog(self, query, product):
        found = self.releases(product)
        if found is None:
            return self.error(404, "Unknown product: " + product)
        data, releases = found
        newest = releases[0]
        root = "%s/products/%s/" % (self.base(), product)
        distributions = []
        if newest.get("Installer"):
            with open(os.path.join(self.server.data, "downloads", newest["Installer"]), "rb") as f:
                installer = f.read()
            distributions.append({
                "ServerFile": root + "update/download/" + quote(newest["Installer"]),
                "LocalFile": "%TEMP%\\" + newest["Installer"],
                "FileSize": len(installer),
                "Sha512": hashlib.sha512(installer).hexdigest(),
                "Arguments": newest.get("Arguments"),
            })
        self.send(200, {
            "AppVersion": newest["Version"],
            "ChangelogUrl": root + "update/changelog.huc",
            "ChangelogUrlIsCompressed": False,
            "DistributionPageUrl": root,
            "Distributions": distributions,
        })

    def changelog(self, query, product):
        found = self.releases(product)
        if found is None:
            return self.error(404, "Unknown product: " + product)
        data, releases = found
        entries = [{
            "Version": r["Version"],
            "ReleaseDate": r["ReleaseDate"] + "T00:00:00",
            "Notice": r.get("Notice"),
            "NoticeUrl": r.get("NoticeUrl"),
            "Items": [{
                "ChangeType": item.get("ChangeType", "Generic"),
                "CustomSection": item.get("CustomSection"),
                "Text": item["Text"],
                "Rtf": None,
                "MoreInfoUrl": item.get("MoreInfoUrl"),
                "MoreInfoText": item.get("MoreInfoText"),
            } for item in r["Items"]],
        } for r in releases]
        self.send(200, {"Entries": entries, "TextFormat": "Plain"})

    def download(self, query, product, name):
        found = self.releases(product)
        if found is None or name not in [r.get("Installer") for r in found[1]]:
            return self.error(404, "No such download: " + name)
        with open(os.path.join(self.server.data, "downloads", name), "rb") as f:
            self.send(200, f.read(), "application/octet-stream")

    def download_page(self, query, product):
        found = self.releases(product)
        if found is None:
            return self.error(404, "Unknown product: " + product)
        data, releases = found
        rows = "".join("<li>%s (%s)%s</li>" % (r["Version"], r["ReleaseDate"],
                       ' <a href="update/download/%s">%s</a>' % (quote(r["Installer"]), html.escape(r["Installer"])) if r.get("Installer") else "")
                       for r in releases)
        self.send(200, "<h1>%s</h1><ul>%s</ul>" % (html.escape(data["Name"]), rows), "text/html; charset=utf-8")

    # --- the exception-report proxy ------------------------------------------------------------------------------

    def exception_report(self):
        rules = self.load("exceptions.json")
        h = self.headers
        agent = (h.get("User-Agent") or "").split("/")[0]
        if agent not in rules["user_agents"]:
            return self.error(403, "User agent not allowed: " + agent)
        scheme, _, token = (h.get("Authorization") or "").partition(" ")
        if token not in rules["auth_tokens"]:
            return self.error(401, "Unknown script token.")
        owner, name, user, report = (h.get(k) for k in ("HFW-RepositoryOwner", "HFW-RepositoryName", "HFW-UserId", "HFW-ReportId"))
        repository = next((r for r in rules["repositories"] if r["owner"] == owner and r["name"] == name), None)
        if repository is None:
            return self.error(403, "Repository not allowed: %s/%s" % (owner, name))
        if not user:
            return self.error(400, "HFW-UserId is missing.")
        try:
            report = str(uuid.UUID(report or ""))
        except ValueError:
            return self.error(400, "HFW-ReportId is not a GUID.")
        # The client hashes: repository token, this script's URL, owner, name, repository token.
        script_url = self.base() + urlsplit(self.path).path
        expected = hashlib.sha1(",".join([repository["token"], script_url, owner, name, repository["token"]]).encode("utf-8")).hexdigest()
        if (h.get("HFW-CRC") or "").lower() != expected:
            return self.error(403, "HFW-CRC doesn't match.")
        length = int(h.get("Content-Length") or 0)
        try:
            issue = json.loads(self.rfile.read(length).decode("utf-8"))
        except ValueError:
            return self.error(400, "The report isn't JSON.")
        if not isinstance(issue, dict) or not issue.get("title"):
            return self.error(400, "The report has no title.")
        folder = os.path.join(self.server.reports, owner, name)
        os.makedirs(folder, exist_ok=True)
        number = len(os.listdir(folder)) + 1
        path = os.path.join(folder, "%d-%s.json" % (number, report))
        with open(path, "w", encoding="utf-8") as f:
            json.dump({"user": user, "report_id": report, "issue": issue}, f, indent=1)
        self.send(201, {"number": number, "title": issue["title"], "html_url": "%s/issues/%s/%s/%d" % (self.base(), owner, name, number),
                        "file": path})


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    parser = argparse.ArgumentParser(description="Stand-in for the store's stock API, the update server and the exception-report proxy.")
    parser.add_argument("port", type=int)
    parser.add_argument("--data", default=os.path.join(here, "data"))
    parser.add_argument("--reports", default=os.path.join(tempfile.gettempdir(), "velberex-exception-reports"))
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.data, server.reports = args.data, args.reports
    print("http://127.0.0.1:%d/" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
