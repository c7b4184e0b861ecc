#!/bin/bash
# The program's one job, fed on standard input with the image address set to stubs/blank.gif.
cd "$(dirname "$0")/.." && dotnet build src -v q -nologo || exit 1
pass=0; fail=0
check() {
    out=$(echo "$1" | IMAGE_URL=stubs/blank.gif dotnet src/bin/Debug/net10.0/MrRobot_GasExplosionTimer.dll | tail -1)
    if [ "$out" = "$2" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: '$1' gave '$out'"; fi
}
check 'welrinia21{V9SKTAW1EeOsAOJjUUa0RQ==}' 'Congrats! but it is an easy one. :-)'
check 'welrinia21{wrong}' 'Fail.:)'
check '' 'Fail.:)'
echo "$pass passed, $fail failed"
[ $fail -eq 0 ]
