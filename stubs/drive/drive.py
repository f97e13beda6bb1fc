#!/usr/bin/env python3
# Stand-in for the SPEED motor drive, which is not here. It answers the drive's serial protocol on
# one end of a socat pseudo-terminal pair and prints the other end's path (the port the program
# opens) as its first stdout line. Registers, parameters, EtherCAT objects, motion objects and
# motor-DB entries are seeded from the program's own description XML (NetworkModule/modeldesc);
# the histories start from history.txt beside this file. Status values move with the jog command,
# and LOG_MSG frames go out now and then. It ends on SIGTERM/SIGINT or when a piped stdin closes.
import argparse, os, random, select, shutil, signal, stat, struct, subprocess, sys, tempfile, time, tty
import xml.etree.ElementTree as ET

HERE = os.path.dirname(os.path.abspath(__file__))
DESC = os.path.join(HERE, '..', '..', 'NetworkModule', 'modeldesc')
MODEL = {'modbus': 'model_SPEED_ModbusRTU_Ver1.0.xml', 'ethercat': 'model_SPEED_EtherCAT_Ver1.0.xml'}
M32 = 0xFFFFFFFF
LIFE0 = 3217000  # lifetime seconds the drive had before this run
ERASE_TIME = 1.5
# result bytes: 1 read-only, 2 unknown item, 3 value refused (range, signature), 4 bad length
RO, UNKNOWN, RANGE, LENGTH = 1, 2, 3, 4


def num(s, d=0):
    s = (s or '').strip()
    try:
        return int(s[2:], 16) if s.startswith('0x') else int(s)
    except ValueError:
        return d


def version(s):
    b = bytes(int(p) for p in s.split('.'))
    return int.from_bytes(b.ljust(4, b'\xff'), 'little')


def text(node, tag):
    nodes = node.findall(tag)
    plain = [n for n in nodes if n.get('lang') is None] or nodes
    return (plain[0].text or '').strip() if plain else ''


class Item:
    """One register, object, motion object or motor-DB entry: value, default and limits."""

    def __init__(self, node):
        self.dtype = (node.get('datatype') or node.findtext('Type') or 'int').lower()
        self.size = num(node.get('size'), 4)
        lo, hi = node.findtext('Min'), node.findtext('Max')
        self.range = (num(lo), num(hi)) if lo is not None and hi is not None else None
        self.ro = (node.get('readonly') or '').lower() == 'true'
        self.eff = node.get('effective', '')
        unit = node.findtext('Unit') or ''
        self.scale = 1000 if 'mV' in unit else {'float10': 10, 'float100': 100}.get(self.dtype, 1)
        self.ms = 'ms' in unit
        d = node.findtext('Default')
        if self.dtype in ('string', 'struct'):
            self.default = (d or '').encode('ascii', 'replace')[:54] if self.dtype == 'string' else bytes(min(self.size, 54))
        else:
            self.default = num(d)
        self.value = self.default

    def signed(self):
        return self.dtype in ('int', 'float10', 'float100')

    def check(self, v):
        if self.ro:
            return RO
        return RANGE if self.range and not self.range[0] <= v <= self.range[1] else 0

    def phys(self):  # value in rpm, %, degrees C, V or s
        return self.value / self.scale / (1000 if self.ms else 1)

    def put(self, x):
        self.value = int(round(x * self.scale))

    def raw(self):  # value as bytes, for an EtherCAT object read
        if isinstance(self.value, bytes):
            return self.value
        n = max(1, min(self.size, 8))
        return (self.value & ((1 << 8 * n) - 1)).to_bytes(n, 'little')


class Drive:
    def __init__(self, a):
        self.ecat = a.network == 'ethercat'
        self.fw, self.fwname = version(a.fw), a.fw
        self.t0 = self.last_tick = time.monotonic()
        self.regs, self.objs, self.mos, self.mdb = {}, {}, {}, {}
        self.codes = {0: {}, 1: {}, 2: {}}
        self.load_desc(a.network)
        self.load_history()
        self.run, self.fd, self.buf, self.last_rx = True, None, bytearray(), -99.0
        self.level, self.logno, self.next_log, self.nlog = 3, 0, 2.5, 0
        self.dir, self.cmd, self.fb, self.temp, self.load, self.stall, self.target = 0, 0.0, 0.0, 31.0, 0.0, 0.0, 0
        self.alarm = self.warn = self.commerr = self.eff = 0
        self.image, self.erase_at, self.last_write = bytearray(), None, None
        self.table = {**self.objs, **self.moname} if self.ecat else self.regs
        for k in self.publish():  # status the drive computes: read-only for the host
            if k in self.table:
                self.table[k].ro = True
        self.saved = self.snapshot()
        # ESC registers: DL status 0x110 (PDI operational, link on port 0; 0x111: port 0 loop open
        # with communication, port 1 closed without link), error counters 0x300-0x313, AL status
        self.esc = bytearray(0x400)
        self.esc[0x110:0x112] = bytes((0x13, 0x06))
        self.esc[0x300:0x314] = bytes((2, 1, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0))
        self.esc[0x130] = 2 if a.preop else 8  # PREOP on a bench with no EtherCAT master, else OP

    # ---- description XML -------------------------------------------------------------------
    def load_desc(self, network):
        root = ET.parse(os.path.join(DESC, MODEL[network])).getroot()
        model = root.find('Model')
        fn = model.find('Function')
        for p in fn.findall('MotorDB/DBTable/Parameter'):
            self.mdb[num(p.get('index'))] = Item(p)
        cat = {'1': (0,), '2': (1,), '3': (2,), None: (0, 1, 2)}
        for c in fn.findall('ErrorCode/ErrorCodeTable/Code'):
            for k in cat.get(c.get('category'), ()):
                self.codes[k][num(c.get('code'))] = text(c, 'Name')
        self.hist_max = num(fn.find('ErrorCode/ErrorHistory').get('count'), 10)
        params = fn.findall('SPEED/ParameterList/Parameter')
        if not self.ecat:
            for p in model.findall('VCP/ModbusRegister/RegisterTable/Parameter') + params:
                self.regs.setdefault(num(p.get('index')), Item(p))
            self.moname = {}
            return
        for p in fn.findall('EtherCAT/ObjectDictionary/Object') + params:
            self.objs.setdefault((num(p.get('index')), num(p.get('sub'))), Item(p))
        ref = model.find('VCP/MotionObject').get('ref')
        for o in ET.parse(os.path.join(DESC, ref)).getroot().findall('Object'):
            it = Item(o)
            it.name = text(o, 'Name')
            self.mos[num(o.findtext('ID'))] = it
        self.moname = {it.name: it for it in self.mos.values()}

    def load_history(self):
        self.hist, self.diag = {0: [], 1: [], 2: []}, []
        kinds = {'alarm': 0, 'warning': 1, 'commerror': 2}
        with open(os.path.join(HERE, 'history.txt')) as f:
            for line in f:
                w = line.split('#')[0].split()
                if not w:
                    continue
                if w[0] == 'diag':  # diag <type> <code> <ms after start> <text>
                    self.diag.append((num(w[2]), num(w[1]), num(w[3]) * 1000000, ' '.join(w[4:])))
                elif num(w[1]) in self.codes[kinds[w[0]]]:  # <kind> <code> <s> <lifetime s> [5 data]
                    d = [num(x) for x in w[4:9]]
                    self.hist[kinds[w[0]]].append((num(w[1]), 2 if d else 1, num(w[2]), num(w[3]), d))

    # ---- clock, frames, log ----------------------------------------------------------------
    def now(self):
        return time.monotonic() - self.t0

    def ms(self):
        return int(self.now() * 1000) & M32

    def send(self, cmd, *fields):
        f = bytearray(64)
        f[0:4] = bytes((0xAA, 62, 2, cmd))
        for off, fmt, *v in fields:
            struct.pack_into('<' + fmt, f, off, *v)
        try:
            os.write(self.fd, f)
        except BlockingIOError:
            pass

    def log(self, level, msg, echo=True):
        if echo:
            print('drive: ' + msg, file=sys.stderr, flush=True)
        # sent while a host is there: in run ROM, a frame came in the last 10 s (a USB drive sends
        # only to an open port)
        if level > self.level or not self.run or time.monotonic() - self.last_rx > 10:
            return
        b = msg.encode('ascii', 'replace')
        parts = [b[i:i + 52] for i in range(0, len(b), 52)] or [b'']
        no, self.logno = self.logno, (self.logno + 1) & 15
        for k, p in enumerate(parts):
            more = 0x40 if k < len(parts) - 1 else 0
            self.send(0x10, (4, 'BBI', 0x80 | more | no, level, self.ms()), (10, '%ds' % len(p), p))

    def feed(self, data):
        if time.monotonic() - self.last_rx > 0.2:
            self.buf.clear()  # a frame never sends a gap: left-overs are junk
        self.last_rx = time.monotonic()
        self.buf += data
        while True:
            i = self.buf.find(0xAA)
            if i < 0:
                return self.buf.clear()
            del self.buf[:i]
            if len(self.buf) < 2:
                return
            n = self.buf[1]
            if not 3 <= n <= 62:
                del self.buf[:1]
                continue
            if len(self.buf) < 2 + n:
                return
            f = bytes(self.buf[:2 + n]).ljust(64, b'\0')
            del self.buf[:2 + n]
            h = getattr(self, 'c%02x' % f[3], None)
            if f[2] == 2 and h and (self.run or f[3] in (0x00, 0x01, 0x39, 0x3b, 0x3c, 0x3d, 0x3e, 0x3f)):
                h(f)

    # ---- parameter sets --------------------------------------------------------------------
    def params(self):
        return self.objs if self.ecat else self.regs

    def snapshot(self):
        return {k: it.value for k, it in self.params().items() if not it.ro}

    def restore(self, values=None):
        for k, it in self.params().items():
            if not it.ro:
                it.value = values.get(k, it.value) if values is not None else it.default

    def written(self, it):
        self.eff |= {'C': 1, 'D': 2}.get(it.eff, 0)

    def reboot(self, run):
        self.run, self.dir, self.cmd, self.fb, self.eff = run, 0, 0.0, 0.0, 0
        self.restore(self.saved)
        for it in self.mos.values():
            it.value = it.default
        self.publish()

    # ---- motion ----------------------------------------------------------------------------
    def get(self, key, d=0.0):
        it = self.table.get(key)
        return it.phys() if it is not None and isinstance(it.value, int) else d

    def jog(self, direction, why):
        if direction != self.dir:
            self.log(3, 'jog %s (%s)' % ({1: 'forward', -1: 'reverse', 0: 'stop'}[direction], why))
        self.dir = direction

    def netcmd(self):  # NET command word (FWD REV STOP-MODE M0 M1 ALARM-RESET H-FREE)
        return int(self.get('OBJ_MM_COMMAND' if self.ecat else 0x7D))

    def reset_alarm(self):
        if self.alarm:
            self.log(2, 'alarm 0x%02X reset' % self.alarm)
            self.add_diag(0, 0xE000 | self.alarm, 'Alarm 0x%02X reset' % self.alarm)
        self.alarm, self.stall = 0, 0.0

    def overload(self, kind):  # code of the overload alarm (0) or warning (1) in the model's table
        return ([c for c, n in self.codes[kind].items() if 'overload' in n.lower()] or sorted(self.codes[kind]) or [0x30])[0]

    def occur(self, kind, code):  # an alarm (0) or warning (1) happens: history, log, diagnosis
        data = [abs(int(self.cmd)), abs(int(self.fb)), self.io(), int(self.load * 10), int(self.temp)]
        self.hist[kind] = [(code, 2, int(self.now()), LIFE0 + int(self.now()), data)] + self.hist[kind][:self.hist_max - 1]
        msg = '%s 0x%02X %s' % (('Alarm', 'Warning')[kind], code, self.codes[kind].get(code, ''))
        self.log(1 + kind, msg)
        self.add_diag(2 - kind, 0xE000 | code, msg[:36])
        if kind == 0:
            self.alarm = code
            self.jog(0, 'alarm')
        else:
            self.warn = code

    def add_diag(self, kind, code, msg):
        self.diag = (self.diag + [(code, kind, int(self.now() * 1e9), msg)])[-self.diag_max():]

    def diag_max(self):
        it = self.objs.get((0x10F3, 1))
        return max(1, it.default if it is not None and it.default else 5)

    def io(self):  # direct inputs (bits 0-6) and outputs (bits 8-9)
        e = self.ecat
        ins = [int(self.get(k)) for k in ([(0x3022, s) for s in range(1, 8)] if e else range(0x834, 0x83B))]
        outs = [int(self.get(k)) for k in ([(0x3024, 1), (0x3024, 2)] if e else (0x842, 0x843))]
        # an input shows the NET command bit of its function (FWD..H-FREE); an output its state
        # (ALARM-OUT, MOVE, SPEED-OUT, WNG, TLC); on EtherCAT 0x60FE:1 drives the outputs in 0x60FE:2
        state = {1: not self.alarm, 2: self.cmd != 0, 3: self.cmd != 0, 4: self.warn, 5: self.stall > 0}
        word = sum(1 << i for i, f in enumerate(ins) if 1 <= f <= 7 and self.netcmd() >> f - 1 & 1)
        out = sum(1 << i for i, f in enumerate(outs) if state.get(f))
        if e:
            mask = int(self.get((0x60FE, 2)))
            out = out & ~mask | int(self.get((0x60FE, 1))) & mask
        return word | (out & 0xFF) << 8

    def tick(self):
        t = time.monotonic()
        dt, self.last_tick = t - self.last_tick, t
        if self.run:
            self.move(dt)
            self.publish()
            if self.now() >= self.next_log:
                self.next_log += 2.5
                self.nlog += 1
                msg = ('monitor: command %d rpm, feedback %d rpm, load %.1f %%, temperature %.1f C, alarm 0x%02X'
                       % (self.cmd, self.fb, self.load, self.temp, self.alarm)) if self.nlog % 2 else 'uptime %d s' % self.now()
                self.log(3, msg, echo=False)
        if self.image and self.last_write and t - self.last_write > 1.0 and self.run:
            self.report_image()

    def move(self, dt):
        e = self.ecat
        hi = self.get((0x3020, 0) if e else 0x7D3) or 4000
        speed = self.get('OBJ_VC_TARGET' if e else 0x44C, 1000)
        target = self.dir * min(abs(speed), hi)
        # EtherCAT profile / cyclic velocity: operation enabled without halt, target velocity 0x60FF
        cia = e and not self.dir and int(self.get((0x6040, 0))) & 0x10F == 0x0F and self.get((0x6060, 0)) in (3, 9)
        if cia:
            target = max(-hi, min(hi, self.get((0x60FF, 0))))
        target = self.target = 0 if self.alarm else target
        accel = abs(target) > abs(self.cmd)
        if cia:
            rate = self.get((0x6083 if accel else 0x6084, 0), 2000)
        else:
            secs = self.get(('OBJ_VC_ACCTIME' if accel else 'OBJ_VC_DECTIME') if e else (0x44D if accel else 0x44E), 0.5)
            rate = hi / min(max(secs, 0.05), 15)
        step = rate * dt
        self.cmd = target if abs(target - self.cmd) <= step else self.cmd + step * (1 if target > self.cmd else -1)
        # a jog torque limit below what the motor needs stalls it: warning, then overload alarm
        limit = self.get('OBJ_VC_TORQUE' if e else 0x44F, 0)
        need = 30 + (15 if self.cmd != target else 0)
        stalled = self.dir and 0 < limit < need
        goal = self.cmd * (limit / need if stalled else 1)
        self.fb += (goal - self.fb) * min(1, dt / 0.25) + (random.uniform(-2, 2) if self.cmd else 0)
        self.load = max(0, (limit if stalled else need if self.cmd else 1) + random.uniform(-1, 1))
        self.temp += ((31 + 14 * (self.cmd != 0)) - self.temp) * min(1, dt / 60) + random.uniform(-0.05, 0.05)
        self.stall = self.stall + dt if stalled else 0.0
        if stalled and not self.warn:
            self.occur(1, self.overload(1))
        elif not stalled:
            self.warn = 0
        if self.stall > 2 and not self.alarm:
            self.occur(0, self.overload(0))

    def publish(self):
        moving = int(self.cmd != 0)
        io, volt, net = self.io(), 2.5 + random.uniform(-0.01, 0.01), self.netcmd()
        opno = net >> 3 & 3
        ns1 = moving | (0 if self.alarm or moving else 2) | (net & 0x78)  # MOVE READY M0_R..H-FREE_R
        ns2 = moving | (4 if self.alarm else 2)  # S-BSY ALM-B ALM-A
        if not self.ecat:
            # internal I/O 547-550: input functions (FWD REV STOP-MODE, P0 P1 from M0 M1,
            # ALARM-RESET), the remote bits, the inputs' echoes, and MOVE VA DIR TLC - WNG
            # ALARM-OUT SPEED-OUT S-BSY
            ins = (net & 7) | (net >> 3 & 3) << 4 | (net >> 5 & 1) << 8
            outs = moving * 0x181 | (moving and abs(self.fb - self.cmd) < 10) << 1 | (self.cmd < 0) << 2
            outs |= (self.stall > 0) << 3 | bool(self.warn) << 5 | bool(self.alarm) << 6
            vals = {0x223: ins, 0x224: net, 0x225: ins & 0xFF, 0x226: outs, 0x216: self.cmd, 0x217: self.fb, 0x21A: self.fb * 10, 0x21B: 2, 0x21C: self.fb * 2, 0x21D: 2,
                    0x21E: self.load, 0x215: opno, 0x21F: volt / 5 * (self.get(0x7D3) or 4000), 0x221: volt,
                    0x222: self.temp, 0x219: io, 0x7E: ns1, 0x7F: ns2, 0x1F4: self.alarm,
                    0x1FF: self.warn, 0x20A: self.commerr, 0x230: self.eff}
        else:
            mode = self.get((0x6060, 0))
            cw = int(self.get((0x6040, 0)))
            sw = 0x218 if self.alarm else 0x237 if cw & 15 == 15 else 0x233 if cw & 7 == 7 else 0x231 if cw & 6 == 6 else 0x250
            vals = {'OBJ_CMDVEL': self.cmd, 'OBJ_ACTVEL': self.fb, 'OBJ_G_CMDVEL': self.cmd, 'OBJ_G_ACTVEL': self.fb,
                    'OBJ_CUR_LOAD': self.load, 'OBJ_CUR_TEMP': self.temp, 'OBJ_AIN0_VOLT': volt,
                    'OBJ_GINPUT': io & 0xFF, 'OBJ_GOUTPUT': io >> 8,
                    'OBJ_MM_STATUS': ns1 | ns2 << 16, 'OBJ_MM_SELOP': opno, 'OBJ_ERR_CODE': self.alarm,
                    'OBJ_IN_OUTPUT': moving, 'OBJ_DISP_OP': self.get('OBJ_MODE_OP'),
                    (0x6041, 0): sw | (0x400 if self.cmd == self.target else 0), (0x6061, 0): mode,
                    (0x603F, 0): self.alarm and 0xFF00 | self.alarm, (0x606B, 0): self.cmd, (0x606C, 0): self.fb,
                    (0x6077, 0): self.load * 10, (0x60FD, 0): io & 0xFF, (0x302B, 0): self.eff}
        for k, v in vals.items():
            if k in self.table:
                self.table[k].put(v)
        return vals

    # ---- common commands -------------------------------------------------------------------
    def c00(self, f):
        self.send(0x00, (4, 'I', (struct.unpack_from('<I', f, 4)[0] + 1) & M32))

    def c01(self, f):
        t = struct.unpack_from('<I', f, 4)[0]
        info = {1: 301, 2: 6 if self.ecat else 3, 3: 0x90000301 if self.ecat else 0x96000301, 4: 3,
                5: 1 if self.ecat else 2, 6: int(self.run), 0x10: 0xFFFF0001, 0x11: self.fw, 0x12: 0xFFFF0001,
                0x13: 1, 0x20: 7, 0x21: 2, 0x30: 1}
        self.send(0x01, (4, 'II', t, info.get(t, M32)))

    def c11(self, f):
        self.level = f[4]

    def c12(self, f):
        self.send(0x12, (4, 'II', self.ms(), (LIFE0 + int(self.now())) & M32))

    def c21(self, f):
        h = self.hist.get(f[4], [])
        if f[5] >= len(h):
            return self.send(0x21, (4, 'BB', f[4], f[5]))
        code, kind, t1, t2, data = h[f[5]]
        self.send(0x21, (4, 'BBHB', f[4], f[5], code, kind), (10, 'II', t1, t2), (18, '5I', *(data or [0] * 5)))

    def c22(self, f):
        if f[4] in self.hist:
            self.hist[f[4]] = []
            self.log(2, '%s history cleared' % ('alarm', 'warning', 'comm error')[f[4]])
        self.send(0x22, (4, 'BB', f[4], 0))

    # ---- firmware update -------------------------------------------------------------------
    def c39(self, f):
        self.send(0x39, (4, 'B', int(self.run)))

    def c3a(self, f):
        self.log(0, 'reboot to boot ROM')
        self.reboot(False)

    def c3b(self, f):
        self.reboot(True)
        self.log(0, 'drive started (run ROM, fw %s)' % self.fwname)
        if self.image:
            self.report_image()

    def report_image(self):
        self.log(0, 'firmware written: %d bytes, sum 0x%04X' % (len(self.image), sum(self.image) & 0xFFFF))
        self.image, self.last_write, self.erase_at = bytearray(), None, None

    def erased(self):
        return int(self.erase_at is not None and time.monotonic() - self.erase_at >= ERASE_TIME)

    def c3d(self, f):
        self.image, self.erase_at, self.last_write = bytearray(), time.monotonic(), None
        self.send(0x3D, (4, 'B', 1))

    def c3e(self, f):
        self.send(0x3E, (4, 'B', self.erased()))

    def c3c(self, f):
        self.send(0x3C, (4, 'B', self.erased()))

    def c3f(self, f):
        off, n = struct.unpack_from('<II', f, 4)
        if not self.erased() or off != len(self.image) or n > 32:
            return self.log(1, 'firmware write refused at offset %d (%d bytes)' % (off, n))
        self.image += f[12:12 + n]
        self.last_write = time.monotonic()
        self.send(0x3F, (4, 'II', off, n))

    # ---- drive commands and motion objects -------------------------------------------------
    def c40(self, f):
        sub, addr, v = struct.unpack_from('<BHI', f, 4)
        it = self.mdb.get(addr)
        if sub == 6:
            self.log(2, 'motor parameters saved')
        elif sub not in (1, 2) or it is None or sub == 1 and it.check(self.sign(it, v)):
            return self.send(0x40, (4, 'BHI', 0, addr, 0))  # refused: the sub-command is not echoed
        elif sub == 1:
            it.value = self.sign(it, v)
        self.send(0x40, (4, 'BHI', sub, addr, it.value & M32 if it else 0))

    def sign(self, it, v):
        return v - (1 << 32) if it.signed() and v >= 1 << 31 else v

    def c50(self, f):
        i = struct.unpack_from('<H', f, 4)[0]
        it = self.mos.get(i)
        if it is None:
            return self.send(0x50, (4, 'H', 0xFFFF))  # unknown: the ID is not echoed
        lo, hi = it.range or (0, 0)
        self.send(0x50, (4, 'HHHiiii', i, i, int(it.ro), lo, hi, it.value, it.default))

    def c51(self, f):
        i = struct.unpack_from('<H', f, 4)[0]
        it = self.mos.get(i)
        self.send(0x51, (4, 'Hi', i if it else 0xFFFF, it.value if it else 0))

    def c52(self, f):
        i, v = struct.unpack_from('<Hi', f, 4)
        it = self.mos.get(i)
        r = UNKNOWN if it is None else it.check(v)
        if not r:
            it.value, old = v, it.value
            self.mo_written(it.name, v, old)
        self.send(0x52, (4, 'Hi', i, it.value if it else 0), (10, 'B', r))

    def mo_written(self, name, v, old):
        if name == 'OBJ_COMMAND':
            if v == 0x26:
                self.reset_alarm()
            elif v in (0x0901, 0x0902) and not self.alarm:
                self.jog(1 if v == 0x0901 else -1, 'command 0x%04X' % v)
            elif v in (0x22, 0x23):
                self.jog(0, 'command 0x%02X' % v)
        elif name == 'OBJ_MM_COMMAND' and v & 0x20 and not old & 0x20:  # ALARM-RESET bit on
            self.reset_alarm()

    def c5f(self, f):
        ids = [struct.unpack_from('<H', f, 6 + 4 * i)[0] for i in range(15)]
        self.send(0x5F, (4, '15i', *(self.mos[i].value if i in self.mos else 0 for i in ids)))

    # ---- Modbus drive (0xB1-0xB6 on EtherCAT are the object commands below) ---------------
    def mb_read(self, cmd, table, f):
        a = struct.unpack_from('<H', f, 4)[0]
        it = table.get(a)
        self.send(cmd, (4, 'HIB', a, it.value & M32 if it else 0, 0 if it else UNKNOWN))

    def mb_write(self, cmd, table, f):
        a, v = struct.unpack_from('<HI', f, 4)
        it = table.get(a)
        r = UNKNOWN if it is None else it.check(self.sign(it, v))
        if not r:
            it.value, old = self.sign(it, v), it.value
            if table is self.regs:
                self.written(it)
                self.reg_written(a, it, old)
        self.send(cmd, (4, 'HIB', a, it.value & M32 if it else 0, r))

    def reg_written(self, a, it, old):
        if a == 0x75:
            if it.value == 0x90:
                self.reset_alarm()
            elif it.value in (0x81, 0x82) and not self.alarm:
                self.jog(1 if it.value == 0x81 else -1, 'jog command 0x%02X' % it.value)
            else:
                self.jog(0, 'jog command 0x%02X' % it.value)
        elif a == 0x7D and it.value & 0x20 and not old & 0x20:  # ALARM-RESET bit on
            self.reset_alarm()
        elif a == 0x130 and it.value:
            self.eff &= ~1
            it.value = 0
            self.log(2, 'parameters applied')
        elif a == 0x131 and it.value:
            self.restore()
            self.log(2, 'all data initialized')

    def cb1(self, f):
        if not self.ecat:
            self.mb_read(0xB1, self.regs, f)

    def cb2(self, f):
        if not self.ecat:
            self.mb_write(0xB2, self.regs, f)

    def cb3(self, f):
        if self.ecat:
            return self.ecat_read(f)
        a = struct.unpack_from('<30H', f, 4)
        self.send(0xB3, (4, '30H', *(self.regs[x].value & 0xFFFF if x in self.regs else 0 for x in a)))

    def cb4(self, f):
        if self.ecat:
            self.ecat_write(f)

    def cb5(self, f):
        if self.ecat:
            return self.ecat_watch(f)
        self.saved = self.snapshot()
        self.log(2, 'parameters saved')
        self.send(0xB5)

    def cb6(self, f):
        if self.ecat:
            off, n = struct.unpack_from('<HB', f, 4)
            n = min(n, 56)
            self.send(0xB6, (4, 'HB%ds' % n, off, n, bytes(self.esc[off:off + n]).ljust(n, b'\0')))

    def cba(self, f):
        self.mb_read(0xBA, self.mdb, f)

    def cbb(self, f):
        self.mb_write(0xBB, self.mdb, f)

    def cbc(self, f):
        self.send(0xBC, (4, 'HI', 0, 0))

    def cbd(self, f):
        self.log(2, 'motor parameters saved')
        self.send(0xBD)

    # ---- EtherCAT objects ------------------------------------------------------------------
    def diag_value(self, sub):
        n = len(self.diag)
        if sub <= 5:
            return (5 + n, self.diag_max(), 5 + n if n else 0, 0, int(n > 0), 0)[sub]
        if sub - 6 >= n:
            return None
        code, kind, ns, msg = self.diag[sub - 6]
        b = msg.encode('ascii', 'replace')[:36]
        return struct.pack('<IHHQH', code, kind, 0, ns, 0x2000 | len(b)) + b

    def ecat_read(self, f):
        idx, sub = struct.unpack_from('<HB', f, 4)
        it = self.objs.get((idx, sub))
        data = None if it is None else it.raw()
        if idx == 0x10F3 and sub <= 5 + len(self.diag):
            v = self.diag_value(sub)
            data = v if isinstance(v, bytes) else v.to_bytes(it.size if it else 2 if sub == 5 else 1, 'little')
        data = data if data is not None else b''
        self.send(0xB3, (4, 'HBBH%ds' % len(data), idx, sub, 0 if it or data else UNKNOWN, len(data), data))

    def ecat_write(self, f):
        idx, sub, n = struct.unpack_from('<HBxH', f, 4)
        data = f[10:10 + min(n, 54)]
        it = self.objs.get((idx, sub))
        r = UNKNOWN if it is None else LENGTH if n > max(it.size, 1) or n == 0 else 0
        if not r and (idx, sub) == (0x1010, 1):
            r = RANGE if data != b'save' else 0
            if not r:
                self.saved = self.snapshot()
                self.log(2, 'parameters saved')
        elif not r and (idx, sub) == (0x1011, 1):
            r = RANGE if data != b'load' else 0
            if not r:
                self.restore()
                self.log(2, 'parameters restored to defaults')
        elif not r and idx == 0x302A:
            self.eff &= ~1
            self.log(2, 'parameters applied')
        elif not r and isinstance(it.value, bytes):
            r = it.check(0)
            if not r:
                it.value = bytes(data)
        elif not r:
            v = int.from_bytes(data, 'little', signed=it.signed())
            r = it.check(v)
            if not r:
                it.value, old = v, it.value
                self.written(it)
                if (idx, sub) == (0x6040, 0) and v & 0x80 and not old & 0x80:  # fault reset
                    self.reset_alarm()
        self.send(0xB4, (4, 'HBB', idx, sub, r))

    def ecat_watch(self, f):
        vals = []
        for i in range(13):
            idx, sub = struct.unpack_from('<HB', f, 4 + 3 * i)
            it = self.objs.get((idx, sub))
            v = it.value if it is not None and isinstance(it.value, int) else 0
            vals.append(v - (1 << 32) if v >= 1 << 31 else v)
        o = lambda k: self.objs[k].value if k in self.objs else 0
        sync = o((0x1C32, 1)) or 2
        self.send(0xB5, (4, 'BBbbH', self.esc[0x130], sync, o((0x6060, 0)), o((0x6061, 0)), o((0x603F, 0)) & 0xFFFF),
                  (10, '13i', *vals))


def main():
    ap = argparse.ArgumentParser(description='Stand-in SPEED motor drive on a pseudo-terminal.')
    ap.add_argument('--network', choices=MODEL, default='modbus')
    ap.add_argument('--fw', default='1.2.0', help='firmware version, e.g. 1.3.0')
    ap.add_argument('--preop', action='store_true', help='EtherCAT: stay in PREOP, as with no master')
    drive = Drive(ap.parse_args())
    tmp = tempfile.mkdtemp(prefix='drive.')
    mine, host = os.path.join(tmp, 'drive'), os.path.join(tmp, 'port')
    socat = subprocess.Popen(['socat', 'pty,raw,echo=0,link=' + mine, 'pty,raw,echo=0,link=' + host],
                             stdin=subprocess.DEVNULL)
    stop = []
    signal.signal(signal.SIGTERM, lambda *a: stop.append(1))
    signal.signal(signal.SIGINT, lambda *a: stop.append(1))
    try:
        for _ in range(500):
            if os.path.exists(mine) and os.path.exists(host) or socat.poll() is not None:
                break
            time.sleep(0.01)
        drive.fd = os.open(mine, os.O_RDWR | os.O_NOCTTY | os.O_NONBLOCK)
        tty.setraw(drive.fd)
        print(host, flush=True)
        watch = [drive.fd]
        if stat.S_ISFIFO(os.fstat(0).st_mode) or os.isatty(0):
            watch.append(0)
        while not stop and socat.poll() is None:
            r = select.select(watch, [], [], 0.02)[0]
            if 0 in r and not os.read(0, 4096):
                break
            if drive.fd in r:
                try:
                    drive.feed(os.read(drive.fd, 4096))
                except BlockingIOError:
                    pass
            drive.tick()
    finally:
        socat.terminate()
        socat.wait()
        shutil.rmtree(tmp, ignore_errors=True)


if __name__ == '__main__':
    main()
