#!/usr/bin/env python3
"""Stand-in for the network interface of an RFID label printer (a device that can't be had here).

Listens on 127.0.0.1 only: port 59100 answers the status query, port 9100 takes reply-to commands, queries
(answered by connecting back to the reply-to address, 127.x.x.x only) and print data (appended to --print-file).
Answers are computed from the label roll given by the options. Prints "ready" when listening.
Start: python3 stubs/printer_standin.py --print-file run/printer.out [--status 0] [--label-mm 40] ...
"""
import argparse, math, re, signal, socket, sys, threading

p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
p.add_argument('--print-file', required=True)
p.add_argument('--status', default='0')
p.add_argument('--model', default='RT-400 V2.36-c')
for name, default in (('dpi', 203), ('polarity', 1), ('sensor', 0), ('position', 1), ('mode', 1), ('antenna', 1)):
    p.add_argument('--' + name, type=int, default=default)
for name, default in (('label-mm', 40.0), ('gap-mm', 3.0), ('tag-mm', 20.0), ('offset-mm', 0.0)):
    p.add_argument('--' + name, type=float, default=default)
p.add_argument('--frequency', default='ETSI')
p.add_argument('--uid', default='04 12 3A 5B 6C 80')
a = p.parse_args()

FREQS = ['FCC', 'ETSI', 'CN920', 'CN840', 'JP916', 'KR917', 'AU920', 'BR902', 'IN865']
LEVEL, THRESHOLD = 12, 450
rnd = lambda x: int(math.floor(x + 0.5))
num = lambda x: '%g' % x
tag = a.uid.strip() != ''


def spectrum():
    """Gap sensor readings, one per dot over 3 pitches, starting at the middle of a label."""
    d = a.dpi / 25.4
    lab, gap = rnd(a.label_mm * d), rnd(a.gap_mm * d)
    hi, lo = (700, 200) if a.polarity == 1 else (200, 700)
    return [hi if (lab // 2 + i) % (lab + gap) < lab else lo for i in range(3 * (lab + gap))]


def rssi():
    """One RSSI reading per mm over one pitch; strong within 5 mm of the tag."""
    return [200 if tag and abs(i - a.tag_mm) <= 5 else 60 for i in range(rnd(a.label_mm + a.gap_mm))]


def answer(query):
    j = lambda sep, v: sep.join(map(str, v))
    level = '%d,%d' % (LEVEL, THRESHOLD)
    tail = '#Fluor:%dValue:%d' % (LEVEL, THRESHOLD)
    if query == '~RS,1\r\n':
        return '1,%s,%sx%smm,%ddpi' % (a.model, num(a.label_mm), num(a.gap_mm), a.dpi)
    if query == '~RS,2\r\n':
        return '%d,%d' % (a.sensor, a.polarity)
    if query == '~RS,5\r\n':
        v = [5, a.tag_mm, a.label_mm, a.gap_mm, a.offset_mm, a.offset_mm, a.label_mm - a.tag_mm]
        return j(',', [rnd(x) for x in v] + [a.position])
    if query in ('~RS,7\r\n', '~PS.StateMul,7\r\n'):
        return '7,%d,%d' % (a.antenna, a.antenna if tag else 0)
    if query == '~RS,11\r\n':
        return 'N,-' if a.frequency == 'N' else '%d,%s' % (a.mode, a.frequency)
    if query == '~PS.DectAD,5\r\n':
        return '开始扫描...传感器频谱%s,详细信息:校准数据:%s' % (j(',', spectrum()), level)
    if query == '~PS.RSSI,5\r\n':
        return 'RSSI频谱%s,/%03d-1' % (j(',', rssi()), rnd(a.label_mm))
    if query == '~PS.DectInlay,8\r\n':
        return a.uid if tag else '标签未找到'
    if query == '&':
        s = spectrum()
        f = FREQS.index(a.frequency) if a.frequency in FREQS else 9
        return 'AD;;;paperlen:%s;;resetinit[1]params[%d;;%d;;]#SourceData:%s,#Frequency:%d%s' % (
            j(';;', s), LEVEL, THRESHOLD, j(',', s), f, tail)
    if query == '$':
        return a.uid.replace(' ', '').lower()
    if query == '|':
        r = rssi()
        return '%s;;;paperlen:%d#SourceData:%s,#Frequency:%d%s' % (j(';;', r), rnd(a.label_mm), j(',', r), rnd(a.tag_mm), tail)
    return None


def listener(port):
    s = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    s.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    s.bind(('127.0.0.1', port))
    s.listen(16)
    return s


def read_all(c, stop_at_newline=False):
    c.settimeout(10)
    data = b''
    try:
        while True:
            b = c.recv(65536)
            if not b:
                break
            data += b
            if stop_at_newline and b'\n' in data:
                break
    except OSError:
        pass
    return data


def serve_status(s):
    while True:
        c, _ = s.accept()
        with c:
            read_all(c, True)
            try:
                c.sendall(('%s\r\n' % a.status).encode())
            except OSError:
                pass


reply_to = None


def handle(data):
    global reply_to
    text = data.decode('utf-8', 'replace')
    m = re.fullmatch(r'~H(\d+),([\d.]+);\r\n', text)
    if m:
        if re.fullmatch(r'127(\.\d{1,3}){3}', m.group(2)) and 0 < int(m.group(1)) < 65536:
            reply_to = (m.group(2), int(m.group(1)))
        return
    ans = answer(text)
    if ans is not None:
        if reply_to:
            try:
                with socket.create_connection(reply_to, timeout=5) as r:
                    r.sendall((ans + '\r\n').encode('utf-8'))
            except OSError as e:
                print('printer_standin: reply to %s:%d failed: %s' % (reply_to + (e,)), file=sys.stderr)
        return
    if data:
        with open(a.print_file, 'ab') as f:
            f.write(data)
            f.flush()


def serve_data(s):
    while True:
        c, _ = s.accept()
        with c:
            data = read_all(c)
        try:
            handle(data)
        except Exception as e:
            print('printer_standin: %r' % e, file=sys.stderr)


stop = threading.Event()
signal.signal(signal.SIGTERM, lambda *_: stop.set())
signal.signal(signal.SIGINT, lambda *_: stop.set())
socks = [listener(59100), listener(9100)]
threading.Thread(target=serve_status, args=(socks[0],), daemon=True).start()
threading.Thread(target=serve_data, args=(socks[1],), daemon=True).start()
print('ready', flush=True)
while not stop.wait(1):
    pass
for s in socks:
    s.close()
