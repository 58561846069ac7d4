# Sourced by test.sh and start.sh: installs the Debian packages that are missing, and starts an
# Xvfb display with a window manager when no DISPLAY is set.
PACKAGES="mono-devel libgdiplus xvfb xauth openbox gcc libx11-dev libxss-dev"
MISSING=""
for p in $PACKAGES; do
    dpkg -s "$p" >/dev/null 2>&1 || MISSING="$MISSING $p"
done
if [ -n "$MISSING" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $MISSING
fi

export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
    n=77
    while [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
    export DISPLAY=:$n
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    XVFB_PID=$!
    sleep 2
    openbox >/dev/null 2>&1 &
    OPENBOX_PID=$!
    sleep 1
    trap 'kill $OPENBOX_PID $XVFB_PID 2>/dev/null' EXIT
fi
