#!/usr/bin/env bash
# Baut alles und führt jede Testklasse in einem eigenen Testhost unter Xvfb aus: NcEnvironment,
# Splash und GUI-Threads sind statisch, jede Klasse startet das Programm so, wie es selbst startet.
# Ohne X-Eingabemethode (XIM): Mono stürzt sonst in XFilterEvent bisweilen nativ ab; Testhosts und die von Tests
# gestarteten Programme erben die Variable.
export MONO_WINFORMS_XIM_STYLE=disabled
set -u
cd "$(dirname "$0")/.."
dotnet build OscWare.sln -v q -nologo || exit 1
bestanden=0
fehlgeschlagen=0
for klasse in $(grep -ho "public class [A-Za-z]*Tests\b" tests/GalmeVio.Tests/*.cs | awk '{print $3}' | sort); do
  ausgabe=$(xvfb-run -a dotnet test tests/GalmeVio.Tests/GalmeVio.Tests.csproj --no-build --blame-hang-timeout 5m \
    --filter "FullyQualifiedName~GalmeVio.Tests.$klasse." 2>&1)
  zeile=$(echo "$ausgabe" | grep -E "^(Passed|Failed)! " | tail -1)
  [ -z "$zeile" ] && echo "$klasse: Testhost abgebrochen"
  echo "$ausgabe" | grep -E "^\s+Failed |Error Message|^\s+at GalmeVio" | head -40
  p=$(echo "$zeile" | sed -nE 's/.*Passed: *([0-9]+).*/\1/p'); f=$(echo "$zeile" | sed -nE 's/.*Failed: *([0-9]+),.*/\1/p')
  [ -z "$zeile" ] && f=1 && p=0
  echo "$klasse: ${p:-0} bestanden, ${f:-0} fehlgeschlagen"
  bestanden=$((bestanden + ${p:-0})); fehlgeschlagen=$((fehlgeschlagen + ${f:-0}))
done
echo "$bestanden passed, $fehlgeschlagen failed"
[ "$fehlgeschlagen" -eq 0 ]
