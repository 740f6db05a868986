#!/usr/bin/env python3
# Stand-in for the fire-panel device (FS5100 / FS5200), for tests and trying the program without a
# panel. It holds one end of a pseudo-terminal, links <dir>/COM<n> to the other end and answers
# the program's requests the way the program's own command builders parse them.
"""Stand-in for the FS5100 / FS5200 fire panel on a pseudo-terminal.

The program opens "COM<n>" in its current folder; this links <dir>/COM<n> to a pty and answers
every request with one reply frame. The program must run with LD_PRELOAD=<this folder>/ptyfix.so
(built here with gcc; --build-only just builds it).

Add-on byte (--addons), as the builders' getAddOnsExecuted read it -> (lines, outputs, relays):
  FS5100: 0x00 -> (2, 2, 2)   0x09 -> (5, 2, 5)   0x25 -> (8, 2, 5)   (default 0x25)
  FS5200: lines   = 8 * (1 + number of bits set among bits 0..2),
          outputs = 1 if lines <= 16 else 2,
          relays  = 2 + (8 if bit 3 clear) + (16 if bits 4..7 all clear); above 18 is invalid.
          e.g. 0x08 -> (8, 1, 18)   0x09 -> (16, 1, 18)   0x0B -> (24, 2, 18)
               0x0F -> (32, 2, 18)  0x17 -> (32, 2, 10)   0x1F -> (32, 2, 2)   (default 0x0F)
          a byte with bit 3 clear and bits 4..7 clear gives 26 relays: the program rejects it.

Archive: FS5100 request [i] gets records i and i+1 (6 bytes each: type, min, hour, YY, MM, DD;
type 0xFF = end). FS5200 plays the two-address-byte format: it answers the probe [0x00, 0x01] and
every record read with 12 bytes: the 10-byte record's bytes 0..8 (code, detail, YY, MM, DD, ss, mm,
hh, 0), count low, 0, count high.
"""
import argparse
import datetime
import os
import select
import signal
import subprocess
import sys
import time
import tty

HERE = os.path.dirname(os.path.abspath(__file__))

NAMES = {
    0x433F: "COMMON", 0x434E: "NEW ID",
    0x01: "NULL LINE", 0x02: "STOP ALARM", 0x03: "START ALARM", 0x04: "ALLOW LINE",
    0x05: "DENY LINE", 0x06: "ALLOW OUTPUT", 0x07: "DENY OUTPUT", 0x08: "REMOTE START",
    0x09: "WRITE LINE", 0x0A: "WRITE CENTRAL", 0x0E: "WRITE TEXT", 0x10: "READ ARCHIVE",
    0x11: "READ FIRE COUNT", 0x12: "DELETE ARCHIVE", 0x20: "READ CLOCK", 0x21: "SET CLOCK",
    0x22: "SET CONSTANT", 0x30: "READ LINE", 0x31: "READ CENTRAL", 0x32: "READ LINES IN TEST",
    0x33: "READ DISABLED LINES", 0x34: "READ OUTPUTS", 0x35: "READ ADD-ONS", 0x3C: "READ TEXT",
    0x40: "WRITE TEL", 0x41: "READ TEL", 0xFF: "REMOTE END",
}

ARCHIVE_5100 = [  # type, min, hour, YY, MM, DD
    [0x05, 0x00, 0x08, 0x24, 0x03, 0x01],  # system event 0
    [0x32, 0x15, 0x09, 0x24, 0x03, 0x01],  # line 4, status 1
    [0x3B, 0x30, 0x10, 0x24, 0x03, 0x02],  # fault 3, entering
    [0x09, 0x45, 0x11, 0x24, 0x03, 0x02],  # line 1 entering test
    [0x94, 0x05, 0x12, 0x24, 0x03, 0x03],  # monitored output 2, status 2
]
ARCHIVE_5200 = [  # code, detail, YY, MM, DD, ss, mm, hh, 0, 0
    [0x01, 0x00, 0x24, 0x03, 0x01, 0x00, 0x00, 0x08, 0, 0],
    [0x0F, 0x45, 0x24, 0x03, 0x01, 0x10, 0x15, 0x09, 0, 0],  # line 6, fire 2
    [0x10, 0xA0, 0x24, 0x03, 0x02, 0x20, 0x30, 0x10, 0, 0],  # output 1, interruption
    [0x22, 0x83, 0x24, 0x03, 0x02, 0x30, 0x45, 0x11, 0, 0],  # line 4 leaves disabled state
    [0x08, 0x80, 0x24, 0x03, 0x03, 0x40, 0x05, 0x12, 0, 0],  # leaves fault condition
]


def bcd(n):
    return ((n // 10) << 4) | (n % 10)


def unbcd(b):
    return (b >> 4) * 10 + (b & 0x0F)


def build_ptyfix():
    """Builds ptyfix.so next to ptyfix.c if it is missing or older than the source."""
    src = os.path.join(HERE, "ptyfix.c")
    out = os.path.join(HERE, "ptyfix.so")
    if os.path.exists(out) and os.path.getmtime(out) >= os.path.getmtime(src):
        return out
    tmp = "%s.%d.tmp" % (out, os.getpid())
    subprocess.check_call(["gcc", "-shared", "-fPIC", "-o", tmp, src, "-ldl"])
    os.replace(tmp, out)
    return out


class Panel:
    def __init__(self, model, ident, addons):
        self.fs5100 = model == "FS5100"
        self.dev = 1 if self.fs5100 else 2
        self.id = ident
        self.addons = addons
        self.nlines = 8 if self.fs5100 else 32
        if self.fs5100:
            # NumberOfChecks 3 with the removed-PI check on, stage time 120, thresholds 12, 40,
            # 70, 3, no AND line, outputs and relays 0 (FS5100DafaultSettingsGenerator).
            line = [3, 120, 12, 40, 70, 3, 0, 0, 0, 0, 0]
            # RecognitionTime 80, ID BCD low, ID BCD high, baud 3, language 0.
            self.central = [80, bcd(ident % 100), bcd(ident // 100), 3, 0]
            self.archive = [list(r) for r in ARCHIVE_5100]
        else:
            # Checks 3, PI check on, thresholds 12, 40, 70, 3, no AND line, stage time 120, rest 0.
            line = [3, 1, 12, 40, 70, 3, 0, 120, 0, 0, 0, 0, 0, 0, 0]
            # RecognitionTime 80, baud 3, modem 0, language 1 (FS5200DafaultSettingsGenerator).
            self.central = [80, 3, 0, 1]
            self.archive = [list(r) for r in ARCHIVE_5200]
        self.lines = [list(line) for _ in range(self.nlines)]
        self.texts = [[0] * 20 for _ in range(self.nlines)]
        self.tels = [[] for _ in range(4)]
        self.disabled = 0
        self.in_test = 0
        self.outputs = 0
        self.clock = None  # (datetime set, monotonic time when set)
        self.constant = 0
        self.fire_count = 3
        self.alarm = False

    def now(self):
        if self.clock is None:
            return datetime.datetime.now().replace(microsecond=0)
        dt, t0 = self.clock
        return dt + datetime.timedelta(seconds=int(time.monotonic() - t0))

    def mask_bytes(self, mask):
        if self.fs5100:
            return [mask & 0xFF]
        return [(mask >> (8 * i)) & 0xFF for i in range(4)]

    def handle(self, cmd, data):
        """Returns the reply data (after STATUS) for one request and keeps what it writes."""
        low = cmd & 0xFF if cmd not in (0x433F, 0x434E) else cmd
        arg = data[0] if data else 0
        if low == 0x434E:
            if len(data) == 2:
                self.id = unbcd(data[0]) * 100 + unbcd(data[1])
        elif low == 0x0A:
            self.central = list(data)
            if self.fs5100 and len(data) >= 3:
                # The FS5100 carries the station number in its central block (low, high).
                self.id = unbcd(data[2]) * 100 + unbcd(data[1])
        elif low == 0x31:
            return self.central
        elif low == 0x09:
            if 1 <= arg <= self.nlines:
                self.lines[arg - 1] = list(data[1:])
        elif low == 0x30:
            return self.lines[arg - 1] if 1 <= arg <= self.nlines else []
        elif low == 0x0E:
            if 1 <= arg <= self.nlines:
                self.texts[arg - 1] = list(data[1:])
        elif low == 0x3C:
            return self.texts[arg - 1] if 1 <= arg <= self.nlines else []
        elif low == 0x40:
            if 0 <= arg < 4:
                self.tels[arg] = list(data[1:])
        elif low == 0x41:
            return self.tels[arg] if 0 <= arg < 4 else []
        elif low == 0x04 and 1 <= arg <= self.nlines:
            self.disabled &= ~(1 << (arg - 1))
        elif low == 0x05 and 1 <= arg <= self.nlines:
            self.disabled |= 1 << (arg - 1)
        elif low == 0x06 and 1 <= arg <= 8:
            self.outputs &= ~(1 << (arg - 1))
        elif low == 0x07 and 1 <= arg <= 8:
            self.outputs |= 1 << (arg - 1)
        elif low == 0x33:
            return self.mask_bytes(self.disabled)
        elif low == 0x32:
            return self.mask_bytes(self.in_test)
        elif low == 0x34:
            return [self.outputs]
        elif low == 0x35:
            return [self.addons]
        elif low == 0x20:
            t = self.now()
            if self.fs5100:
                return [bcd(t.second), bcd(t.minute), bcd(t.hour), bcd(t.year % 100),
                        bcd(t.month), bcd(t.day), self.constant]
            return [bcd(t.second), bcd(t.minute), bcd(t.hour), t.isoweekday(), bcd(t.day),
                    bcd(t.month), bcd(t.year % 100), self.constant, bcd(t.year // 100)]
        elif low == 0x21:
            d = [unbcd(b) for b in data]
            if self.fs5100:
                dt = datetime.datetime(2000 + d[3], d[4], d[5], d[2], d[1], d[0])
            else:
                dt = datetime.datetime(d[7] * 100 + d[6], d[5], d[4], d[2], d[1], d[0])
            self.clock = (dt, time.monotonic())
        elif low == 0x22:
            self.constant = arg
        elif low == 0x11:
            # Four BCD digits: FS5100 sends (low, high), FS5200 (high, low).
            hi, lo = bcd(self.fire_count // 100 % 100), bcd(self.fire_count % 100)
            return [lo, hi] if self.fs5100 else [hi, lo]
        elif low == 0x12:
            self.archive = []
            self.fire_count = 0
        elif low == 0x10:
            return self.read_archive(data)
        elif low == 0x03:
            self.alarm = True
        elif low == 0x02:
            self.alarm = False
        return []

    def read_archive(self, data):
        n = len(self.archive)
        if self.fs5100:
            end = [0xFF] * 6
            i = data[0] if data else 0
            rec = lambda k: self.archive[k] if k < n else end
            return rec(i) + rec(i + 1)
        index = 0
        for b in data:
            index = (index << 8) | b
        rec = self.archive[index - 1] if 1 <= index <= n else [0] * 10
        return rec[:9] + [n & 0xFF, 0, n >> 8]

    def reply(self, cmd, data):
        ident = bcd(self.id // 100), bcd(self.id % 100)
        length = 1 + len(data)
        raw = [self.dev, ident[0], ident[1], cmd >> 8, cmd & 0xFF, length >> 8, length & 0xFF, 0]
        raw += data
        crc = sum(raw) % 65535
        raw += [crc >> 8, crc & 0xFF]
        return b"\x02" + bytes(raw).hex().upper().encode() + b"\x04"


def decode(frame):
    """frame: the hex characters between 0x02 and 0x04. Returns (dev, cmd, data) or None."""
    try:
        raw = bytes.fromhex(frame.decode("ascii"))
    except ValueError:
        return None
    if len(raw) < 9 or sum(raw[:-2]) % 65535 != (raw[-2] << 8 | raw[-1]):
        return None
    length = raw[5] << 8 | raw[6]
    data = list(raw[7:-2])
    if length != len(data):
        return None
    return raw[0], raw[3] << 8 | raw[4], data


def main():
    ap = argparse.ArgumentParser(description=__doc__, formatter_class=argparse.RawDescriptionHelpFormatter)
    ap.add_argument("--model", choices=["FS5100", "FS5200"], default="FS5100")
    ap.add_argument("--id", type=int, default=1234, help="station number 0..9999 (default 1234)")
    ap.add_argument("--addons", type=lambda s: int(s, 0), default=None,
                    help="add-on byte for READ ADD-ONS (default 0x25 FS5100, 0x0F FS5200)")
    ap.add_argument("--port", type=int, default=1, help="n of the COMn link (default 1)")
    ap.add_argument("--dir", default=".", help="folder for the COMn link (the program's cwd)")
    ap.add_argument("--build-only", action="store_true", help="only build ptyfix.so and exit")
    args = ap.parse_args()

    build_ptyfix()
    if args.build_only:
        return
    if args.addons is None:
        args.addons = 0x25 if args.model == "FS5100" else 0x0F
    panel = Panel(args.model, args.id, args.addons)

    master, slave = os.openpty()
    tty.setraw(slave)
    link = os.path.join(args.dir, "COM%d" % args.port)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)

    def stop(signum, frame):
        raise SystemExit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)

    try:
        print("panel %s id %04d on %s -> %s" % (args.model, panel.id, link, os.ttyname(slave)), flush=True)
        buf = b""
        while True:
            if not select.select([master], [], [], 1.0)[0]:
                continue
            buf += os.read(master, 4096)
            while True:
                start = buf.find(b"\x02")
                if start < 0:
                    buf = b""
                    break
                end = buf.find(b"\x04", start)
                if end < 0:
                    buf = buf[start:]
                    break
                frame, buf = buf[start + 1:end], buf[end + 1:]
                req = decode(frame)
                if req is None:
                    print("bad frame %r" % frame, flush=True)
                    continue
                dev, cmd, data = req
                low = cmd if cmd >> 8 == 0x43 else cmd & 0xFF
                print("%04X %s %s" % (cmd, NAMES.get(low, "?"), bytes(data).hex(" ").upper()), flush=True)
                if dev != panel.dev:
                    print("  not this model's device byte %d" % dev, flush=True)
                    continue
                try:
                    answer = panel.handle(cmd, data)
                except (ValueError, IndexError) as e:
                    print("  cannot use this request: %s" % e, flush=True)
                    answer = []
                os.write(master, panel.reply(cmd, answer))
                if low in (0x02, 0x03):
                    print("  alarm %s" % ("on" if panel.alarm else "off"), flush=True)
    finally:
        if os.path.islink(link) and os.readlink(link) == os.ttyname(slave):
            os.remove(link)


if __name__ == "__main__":
    main()
