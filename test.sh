#!/usr/bin/env bash
# Installs what a new machine lacks, builds the program and its tests, and runs the tests under
# Mono inside Xvfb. Ends with "N passed, N failed"; the exit status is the tests' status.
set -u
cd "$(dirname "$0")"

need=""
command -v mono >/dev/null 2>&1 && command -v mcs >/dev/null 2>&1 || need="$need mono-devel"
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/libgdiplus.so.0 ] || ls /usr/lib/*/libgdiplus.so* >/dev/null 2>&1 || need="$need libgdiplus"
command -v xvfb-run >/dev/null 2>&1 || need="$need xvfb"
command -v xauth >/dev/null 2>&1 || need="$need xauth"
command -v gcc >/dev/null 2>&1 || need="$need gcc"
command -v python3 >/dev/null 2>&1 || need="$need python3"
if [ -n "$need" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null || exit 1
fi

dotnet build tests/PriraLor.Tests/PriraLor.Tests.csproj -nologo -v q || exit 1
# The tests start the receiver stand-in (stubs/receiver.py); Mono opens its pty through ptyfix.so.
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/ptyfix.so stubs/ptyfix.c -ldl || exit 1

runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=$(mktemp)
# The tests get a home of their own, so Mono's registry (~/.mono/registry) starts empty.
testhome=$(mktemp -d)
HOME="$testhome" MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/bin/ptyfix.so" timeout 1800 xvfb-run -a -s "-screen 0 1280x1024x24" \
    mono "$runner" tests/PriraLor.Tests/bin/Debug/net48/PriraLor.Tests.dll -noshadow -parallel none 2>&1 | tee "$out"
status=${PIPESTATUS[0]}

summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$out" | tail -n 1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
rm -rf "$out" "$testhome"
if [ -z "$summary" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
