#!/usr/bin/env python3
"""Stand-in for the launcher's web server (launcher-server.example), written from the launcher's
callers: the settings page, the release list, the launch gate, the players-per-day chart and the
forum, changelog and guide pages. It listens on 127.0.0.1:80, answers from the files in
stubs/data and keeps the launches it receives in stubs/run/launches.tsv."""
import datetime
import html
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.join(HERE, 'data')
RUN = os.path.join(HERE, 'run')
LAUNCHES = os.path.join(RUN, 'launches.tsv')
PAGES = {'/forum/': 'forum.html', '/forum/changelog.php': 'changelog.html', '/guide.php': 'guide.html'}


def releases(nightly):
    """The release list, newest first; without nightly, the nightly releases are left out."""
    rows = []
    with open(os.path.join(DATA, 'releases.txt'), encoding='utf-8') as f:
        for line in f:
            line = line.strip()
            if line and not line.startswith('#'):
                row = line.split(';')
                if nightly or row[3] == '0':
                    rows.append(row)
    return rows


def launches_per_day():
    counts = {}
    if os.path.exists(LAUNCHES):
        with open(LAUNCHES, encoding='utf-8') as f:
            for line in f:
                day = line[:10]
                counts[day] = counts.get(day, 0) + 1
    return sorted(counts.items())


class Handler(BaseHTTPRequestHandler):
    def send(self, body, ctype='text/html; charset=utf-8'):
        data = body.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        if url.path == '/xml/settings_xml.php':
            with open(os.path.join(DATA, 'settings.xml'), encoding='utf-8') as f:
                self.send(f.read(), 'text/xml; charset=utf-8')
        elif url.path == '/xml/last_version.php':
            nightly = urllib.parse.parse_qs(url.query).get('bNightly', ['0'])[0] == '1'
            majs = ''.join('<maj><id>%s</id><version>%s</version><filename>%s</filename><nightly>%s</nightly></maj>'
                           % tuple(html.escape(v) for v in row) for row in releases(nightly))
            self.send('<?xml version="1.0" encoding="utf-8"?><datas>%s</datas>' % majs, 'text/xml; charset=utf-8')
        elif url.path == '/charts/stat_charts_day.php':
            rows = ''.join('<tr><td>%s</td><td>%d</td></tr>' % day for day in launches_per_day())
            self.send('<html><head><title>Joueurs par jour</title></head><body><table>'
                      '<tr><th>Jour</th><th>Lancements</th></tr>%s</table></body></html>' % rows)
        elif url.path in PAGES:
            with open(os.path.join(DATA, 'pages', PAGES[url.path]), encoding='utf-8') as f:
                self.send(f.read())
        else:
            self.send_error(404)

    def do_POST(self):
        if urllib.parse.urlsplit(self.path).path != '/gate/stat_enter.php':
            return self.send_error(404)
        length = int(self.headers.get('Content-Length', 0))
        form = urllib.parse.parse_qs(self.rfile.read(length).decode('utf-8'), keep_blank_values=True)
        fields = [form.get(k, [''])[0] for k in ('pseudo', 'appversion', 'bLaunching', 'bNightly', 'time')]
        with open(LAUNCHES, 'a', encoding='utf-8') as f:
            f.write('\t'.join([datetime.datetime.now().isoformat(timespec='seconds')] + fields) + '\n')
        self.send('ok', 'text/plain')

    def log_message(self, fmt, *args):
        sys.stdout.write('%s %s\n' % (self.log_date_time_string(), fmt % args))
        sys.stdout.flush()


if __name__ == '__main__':
    os.makedirs(RUN, exist_ok=True)
    ThreadingHTTPServer(('127.0.0.1', 80), Handler).serve_forever()
