#!/usr/bin/env python3
"""Stand-in for a GNSS receiver on a serial port (a device this machine lacks).

It opens a pseudo-terminal, links its slave end as /dev/ttyUSB<n> (Mono's SerialPort.GetPortNames
lists those) and behaves as a plain NMEA receiver:
  - once a second it writes GGA, GSA, GSV (GP, GL, GA, BD) and RMC with correct checksums, from a
    position and satellites that move a little;
  - after a restart command ($PMTK101..104, $PSRF101, $PSTMHOT, $PSTMWARM, $PSTMCOLD) it gives no
    fix for some seconds (hot < warm < cold), so TTFF can be measured; after $PMTK101..104 it
    reports its start with $PMTK011,MTKGPS and $PMTK010,001;
  - it answers each $PMTK command that has a correct checksum with a $PMTK001 ack;
  - for EPO assistance (stubs/EPOModule.cs gives the packet layout): $PMTK253,1,<baud> switches it
    to the binary protocol, where NMEA output stops, each EPO packet (command 722) is stored and
    acked with a binary ack (command 2: sequence, result 3 = OK, 2 = failed) and
    the set-NMEA packet (command 0xFD) switches it back; $PMTK607 is answered with $PMTK707,<sets>,
    <first GPS week>,<TOW>,<last GPS week>,<TOW> of the EPO data it holds;
  - with --sim, it stands cabled to the signal simulator (stubs/GnssSimulator.cs): while the
    simulator runs with every constellation muted it has no fix and tracks no satellite, and it
    fixes again some seconds after the signal returns.
A pty ignores the baud rate, so any baud works, unless --baud gives the receiver a rate of its
own: then, while the port is set to another rate (read back from the pty), what it sends comes
out as noise and what it is sent is lost, as on a real UART, and $PMTK251,<baud> changes its rate. Mono needs stubs/bin/ptyfix.so in LD_PRELOAD to
open a pty (see stubs/ptyfix.c).

Usage: python3 stubs/receiver.py [N | LINK] [--ttff SECONDS] [--baud RATE] [--sim DIR]
  N      link /dev/ttyUSB<N> (default 0);  LINK  a full link path instead
  --ttff seconds without fix after a cold start (default 12; warm is half, hot a quarter)
  --baud the receiver's own baud rate (default: none, any rate works)
  --sim  the program's settings folder, where the simulator writes GnssSimulator.txt
Prints the link path once it is ready; stops on SIGTERM/SIGINT and removes the link.

To extend: add a handler to Receiver.handlers (command head -> method taking the whole line),
or override Receiver.feed for binary input.
"""
import argparse
import fcntl
import math
import os
import random
import select
import signal
import struct
import sys
import termios
import time
import tty


def nmea(body):
    """Returns '$body*CS\\r\\n' with the XOR checksum of body."""
    cs = 0
    for c in body.encode('ascii'):
        cs ^= c
    return '$%s*%02X\r\n' % (body, cs)


def checksum_ok(line):
    """True when line is '$...*CS' and CS is the XOR of the characters between '$' and '*'."""
    if not line.startswith('$') or '*' not in line:
        return False
    body, _, cs = line[1:].rpartition('*')
    return nmea(body)[-4:-2] == cs.strip().upper()


class Receiver:
    # talker: list of PRNs as this constellation numbers them in GSV/GSA
    CONSTELLATIONS = {'GP': [2, 5, 12, 15, 18, 24, 25, 29], 'GL': [65, 66, 72, 80, 81],
                      'GA': [3, 8, 13, 26], 'BD': [6, 11, 19, 22, 35]}

    def __init__(self, fd, slave, ttff, baud, sim_dir=None):
        self.fd = fd
        self.slave = slave
        self.ttff = ttff
        self.baud = baud
        self.sim_dir = sim_dir
        self.muted = False
        self.speed = None
        self.lat, self.lon, self.alt = 24.78260, 121.00460, 95.0
        self.sats = {}  # (talker, prn) -> [azimuth, elevation, C/N0]
        for talker, prns in self.CONSTELLATIONS.items():
            for prn in prns:
                self.sats[(talker, prn)] = [random.uniform(0, 359), random.uniform(10, 85),
                                            random.uniform(30, 48)]
        self.fix_at = time.time() + 2  # the first fix after power-on
        self.track_at = time.time()
        self.inbuf = b''
        self.binary = False
        self.epo = []  # EPO records of 60 bytes, as received
        self.handlers = {'PMTK': self.on_pmtk, 'PSRF101': self.on_psrf101,
                         'PSTMHOT': lambda l: self.restart(0.25), 'PSTMWARM': lambda l: self.restart(0.5),
                         'PSTMCOLD': lambda l: self.restart(1.0)}

    def baud_matches(self):
        speed = termios.tcgetattr(self.slave)[5]
        if speed != self.speed:
            # the program (re)set the port: what was queued at the old rate is dropped
            termios.tcflush(self.slave, termios.TCIFLUSH)
            self.speed = speed
        return not self.baud or speed == getattr(termios, 'B%d' % self.baud)

    def write(self, text):
        data = text.encode('latin-1')
        if not self.baud_matches():
            data = bytes(random.randrange(128, 256) for _ in data)
        try:
            os.write(self.fd, data)
        except BlockingIOError:
            pass  # nobody reads the port: drop it, as a receiver's UART would

    def restart(self, part):
        """No fix for part of the cold-start time; satellites are tracked after half of that."""
        now = time.time()
        self.fix_at = now + self.ttff * part
        self.track_at = now + self.ttff * part / 2

    def signal_muted(self):
        """True while the simulator runs with every constellation muted, as its
        GnssSimulator.txt says."""
        try:
            with open(os.path.join(self.sim_dir, 'GnssSimulator.txt')) as f:
                state = dict(l.split(': ', 1) for l in f.read().splitlines() if ': ' in l)
        except OSError:
            return False  # no simulator yet
        levels = state.get('Levels (ALL GPS GLO BDS)', '').split()
        return state.get('Running') == 'True' and (levels[:1] == ['off'] or levels[1:] == ['off'] * 3)

    # ---- commands ----
    def feed(self, data):
        if not self.baud_matches():
            return
        self.inbuf += data
        while not self.binary:
            # a CR alone ends a line too
            ends = [i for i in (self.inbuf.find(b'\r'), self.inbuf.find(b'\n')) if i >= 0]
            if not ends:
                break
            raw, self.inbuf = self.inbuf[:min(ends)], self.inbuf[min(ends) + 1:]
            # a '$' starts a new sentence, also when the one before it had no line end
            for part in raw.split(b'$')[1:]:
                self.command(('$' + part.decode('ascii', 'replace')).strip())
        if self.binary:
            self.feed_binary()

    def command(self, line):
        if checksum_ok(line):
            head = line[1:].split(',')[0].split('*')[0]
            for key, handler in self.handlers.items():
                if head.startswith(key):
                    handler(line)
                    break

    def feed_binary(self):
        """Packets: 04 24, length (LE, whole packet), command (LE), payload, XOR checksum, 0D 0A."""
        while len(self.inbuf) >= 9:
            start = self.inbuf.find(b'\x04\x24')
            if start < 0:
                self.inbuf = self.inbuf[-1:]
                return
            self.inbuf = self.inbuf[start:]
            size, cmd = struct.unpack('<HH', self.inbuf[2:6])
            if size < 9:
                self.inbuf = self.inbuf[2:]
                continue
            if len(self.inbuf) < size:
                return
            pkt, self.inbuf = self.inbuf[:size], self.inbuf[size:]
            cs = 0
            for b in pkt[2:size - 3]:
                cs ^= b
            ok = cs == pkt[size - 3] and pkt[size - 2:] == b'\r\n'
            payload = pkt[6:size - 3]
            if cmd == 722:
                seq = struct.unpack('<H', payload[:2])[0]
                if ok and seq == 0:
                    self.epo = []
                if ok:
                    recs = [payload[i:i + 60] for i in range(2, len(payload) - 59, 60)]
                    self.epo += [r for r in recs if any(r)]
                self.write_bin(2, struct.pack('<HB', seq, 3 if ok else 2))
            elif cmd == 0xFD and ok and payload[:1] == b'\0':
                self.binary = False
                if self.baud:
                    self.baud = struct.unpack('<I', payload[1:5])[0]
                return self.feed(b'')

    def write_bin(self, cmd, payload):
        pkt = struct.pack('<HH', len(payload) + 9, cmd) + payload
        cs = 0
        for b in pkt:
            cs ^= b
        self.write((b'\x04\x24' + pkt + bytes([cs]) + b'\r\n').decode('latin-1'))

    def on_pmtk(self, line):
        cmd = line[5:].split(',')[0].split('*')[0]
        if line.startswith('$PMTK253,1,'):
            self.binary = True
            if self.baud:
                self.baud = int(line.split('*')[0].split(',')[2])
            return
        if cmd == '607':
            sets = (len(self.epo) + 31) // 32
            first = struct.unpack('<I', self.epo[0][:3] + b'\0')[0] if self.epo else 0
            last = first + 6 * sets if self.epo else 0
            self.write(nmea('PMTK707,%d,%d,%d,%d,%d' % (sets, first // 168, first % 168 * 3600,
                                                         last // 168, last % 168 * 3600)))
            return
        if cmd in ('101', '102', '103', '104'):
            self.restart({'101': 0.25, '102': 0.5}.get(cmd, 1.0))
        self.write(nmea('PMTK001,%s,3' % (int(cmd) if cmd.isdigit() else cmd)))
        if cmd in ('101', '102', '103', '104'):
            self.write(nmea('PMTK011,MTKGPS') + nmea('PMTK010,001'))  # started again
        rate = line.split('*')[0].split(',')[1:2]
        if cmd == '251' and self.baud and rate and rate[0].isdigit():
            self.baud = int(rate[0])

    def on_psrf101(self, line):
        # the last field is the reset configuration: 1 hot, 2 or 3 warm, otherwise cold
        cfg = line.split('*')[0].split(',')[-1].strip()
        self.restart({'1': 0.25, '2': 0.5, '3': 0.5}.get(cfg, 1.0))

    # ---- output ----
    def move(self):
        self.lat += random.uniform(-1, 1) * 1e-5
        self.lon += random.uniform(-1, 1) * 1e-5
        self.alt += random.uniform(-0.3, 0.3)
        for s in self.sats.values():
            s[0] = (s[0] + 0.05) % 360
            s[2] = min(50, max(25, s[2] + random.uniform(-1, 1)))

    def epoch(self):
        if self.binary:
            return
        if self.sim_dir:
            muted = self.signal_muted()
            if muted:
                self.fix_at = self.track_at = float('inf')
            elif self.muted:
                self.restart(0.25)  # the signal is back
            self.muted = muted
        now = time.time()
        self.move()
        fix = now >= self.fix_at
        tracked = now >= self.track_at
        t = time.gmtime(now)
        hms = time.strftime('%H%M%S', t) + '.%03d' % int((now % 1) * 1000)
        lat = '%02d%07.4f,%s' % (int(abs(self.lat)), (abs(self.lat) % 1) * 60, 'N' if self.lat >= 0 else 'S')
        lon = '%03d%07.4f,%s' % (int(abs(self.lon)), (abs(self.lon) % 1) * 60, 'E' if self.lon >= 0 else 'W')
        used = list(self.sats)[:12] if fix else []
        out = []
        if fix:
            out.append(nmea('GNGGA,%s,%s,%s,1,%02d,0.9,%.1f,M,15.0,M,,' % (hms, lat, lon, len(used), self.alt)))
        else:
            out.append(nmea('GNGGA,%s,,,,,0,00,99.9,,M,,M,,' % hms))
        for talker in self.CONSTELLATIONS:
            prns = [p for (tk, p) in used if tk == talker]
            ids = (['%02d' % p for p in prns] + [''] * 12)[:12]
            out.append(nmea('%sGSA,A,%d,%s,1.6,0.9,1.3' % (talker, 3 if fix else 1, ','.join(ids))))
        for talker, prns in self.CONSTELLATIONS.items():
            n = math.ceil(len(prns) / 4)
            for i in range(n):
                fields = []
                for prn in prns[i * 4:i * 4 + 4]:
                    az, el, cn0 = self.sats[(talker, prn)]
                    fields.append('%02d,%02d,%03d,%s' % (prn, el, az, '%02d' % cn0 if tracked else ''))
                out.append(nmea('%sGSV,%d,%d,%02d,%s' % (talker, n, i + 1, len(prns), ','.join(fields))))
        date = time.strftime('%d%m%y', t)
        if fix:
            out.append(nmea('GNRMC,%s,A,%s,%s,0.02,31.66,%s,,,A' % (hms, lat, lon, date)))
        else:
            out.append(nmea('GNRMC,%s,V,,,,,,,%s,,,N' % (hms, date)))
        self.write(''.join(out))


def main():
    ap = argparse.ArgumentParser(description='GNSS receiver stand-in on a pty')
    ap.add_argument('link', nargs='?', default='0', help='N for /dev/ttyUSB<N>, or a link path')
    ap.add_argument('--ttff', type=float, default=12.0, help='seconds without fix after a cold start')
    ap.add_argument('--baud', type=int, default=0, help="the receiver's own baud rate")
    ap.add_argument('--sim', help="the settings folder of the program that drives the simulator")
    args = ap.parse_args()
    link = '/dev/ttyUSB' + args.link if args.link.isdigit() else args.link

    master, slave = os.openpty()
    tty.setraw(slave)  # no echo of our own output while no program has the port open
    if args.baud:
        # an unused rate until a program sets one: what is queued before that is noise
        attrs = termios.tcgetattr(slave)
        attrs[4] = attrs[5] = termios.B50
        termios.tcsetattr(slave, termios.TCSANOW, attrs)
    os.set_blocking(master, False)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)

    def stop(*_):
        if os.path.islink(link):
            os.remove(link)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print(link, flush=True)

    rx = Receiver(master, slave, args.ttff, args.baud, args.sim)
    next_epoch = time.time()
    while True:
        # wakes at least every 0.1 s, so a new port setting soon drops what was queued before it
        ready, _, _ = select.select([master], [], [], min(0.1, max(0.0, next_epoch - time.time())))
        rx.baud_matches()
        if ready:
            try:
                rx.feed(os.read(master, 4096))
            except (BlockingIOError, OSError):
                pass
        if time.time() >= next_epoch:
            # While no program reads the queue, nothing is added to it, as a UART's buffer
            # overruns. (Dropping the queue could take data from under a program's read.)
            if _pending(slave) <= 2048:
                rx.epoch()
            next_epoch += 1.0


def _pending(fd):
    return struct.unpack('i', fcntl.ioctl(fd, termios.FIONREAD, b'\0\0\0\0'))[0]


if __name__ == '__main__':
    main()
